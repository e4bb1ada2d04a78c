/*
 * Each test plays the game through Play's helpers: it launches the scene, taps buttons by label,
 * advances simulated time with Scene.Run, then checks the rendered Screen text, the captured Log,
 * values in SecurityPlayerPrefs and private Game fields read through Field. Prefs written before
 * Launch set up the state that the launch reads, such as credits or reward times. A second Launch
 * in the same test rebuilds the scene with the saved prefs kept, and the Log keeps growing across
 * launches, because each test instance owns one log writer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// What the game does, played as a player would.
public class PlayerTests : Play {

	/// <summary>
	/// Lists a transform's direct children by index, so the reel rows and GameView's overlay images
	/// can be searched.
	/// </summary>
	static IEnumerable<Transform> children (Transform t) {
		return Enumerable.Range (0, t.childCount).Select (t.GetChild);
	}

	[Fact]
	public void LaunchLoadsDefaultsAndConnectsServices () {
		Launch ();
		// Shows reads the last text before " | TITLE" on this first line, so on a fresh launch
		// LINE gives 9, BET gives 1, TOTAL gives 9 (9 lines × bet 1) and CREDITS gives 700.
		Assert.Contains ("[GameView] 8 | 9 | LINE | 88 | 1 | BET | 88 | 9 | TOTAL | 88,888 | 0 | WINNINGS | 888,888,888 | 700 | CREDITS", Screen);
		Assert.Contains ("reels: 0 4 0   3 2 1   0 4 0", Screen);
		Assert.False (Shown ("FreeView") || Shown ("InfoView") || Shown ("BannerView"));
		Assert.Contains ("Tapjoy connect successful.", Log);
		Assert.Contains ("HandleAuthenticated: True", Log);
		Assert.Contains ("Initialize Unity Ads using Game ID EXAMPLE_GAME_ID", Log);
		// Play's constructor empties the prefs, so a count of 1 means this single launch was
		// recorded once.
		Assert.Equal (1, SecurityPlayerPrefs.GetInt ("OpenCount", 0));
	}

	[Fact]
	public void SpinStopsOnTheScoredSymbolsAndPaysTheWin () {
		// The checks below depend on the outcome that seed 34 gives, because Launch seeds Random
		// before building the scene.
		Launch (34);
		// Scene.Tap is called directly rather than through Tap, which would run 10 seconds in one
		// go; the loop below steps one frame at a time so that short-lived effects can be caught
		// partway through the spin.
		Assert.Null (Scene.Tap ("bt_spin"));
		ArrayList paylines = Field<ArrayList> ("paylineImages");
		bool lit = false, pulsed = false, flashed = false, bigWin = false;
		// Each flag is ORed over every frame, so an effect only has to appear in one frame: a
		// payline at full alpha, a reel row scaled above 1, the cover sprite switched on, or the
		// txt_awesome image placed in GameView.
		for (float t = 0; t < 10; t += Scene.FRAME) {
			EngineHost.RunFrame (Scene.FRAME);
			lit |= paylines.Cast<GameObject> ().Any (line => line.GetComponent<Image> ().color.a == 1);
			pulsed |= Enumerable.Range (0, 3).Any (i => children (GameObject.Find ("Reel_" + i).transform).Any (row => row.localScale.x > 1));
			flashed |= GameObject.Find ("ReelCover_0").GetComponent<Image> ().sprite.name == "reel_cover_on";
			bigWin |= children (GameObject.Find ("GameView").transform).Any (c => c.GetComponent<Image> ()?.sprite?.name == "txt_awesome");
		}
		Assert.True (lit && pulsed && flashed && bigWin);
		// reel_item holds the scored symbols for each reel, and every stopped reel must show
		// exactly those rows.
		int[][] scored = Field<int[][]> ("reel_item");
		for (int i = 0; i < 3; i++) {
			Assert.Equal (scored [i], Scene.ReelRows (i));
		}
		int win = Shows ("WINNINGS");
		Assert.True (win > 0);
		// 700 starting credits minus the 9 staked (9 lines × bet 1) plus the win.
		Assert.Equal (700 - 9 + win, Shows ("CREDITS"));
		Assert.Equal (700 - 9 + win, SecurityPlayerPrefs.GetInt ("Credit", 0));
		Assert.Equal (win, SecurityPlayerPrefs.GetInt ("WinAll", 0));
		Assert.Equal (1, SecurityPlayerPrefs.GetInt ("SpinCount", 0));
		Assert.Contains ("ReporotScore: Success", Log);
		Assert.False (Field<bool> ("isSpinning"));

		// A second spin is accepted once isSpinning has cleared, which raises SpinCount to 2.
		Tap ("bt_spin");
		Assert.Equal (2, SecurityPlayerPrefs.GetInt ("SpinCount", 0));
	}

	/// <summary>
	/// 8 credits cannot cover the stake of 9, so FreeView opens and neither the credits nor
	/// SpinCount change; below, 9 credits cover the stake exactly, and the spin goes ahead.
	/// </summary>
	[Fact]
	public void AStakeTheCreditsCannotPayOpensFreeCredits () {
		SecurityPlayerPrefs.SetInt ("Credit", 8);
		Launch ();
		Tap ("bt_spin");
		Assert.True (Shown ("FreeView"));
		Assert.Equal (8, Shows ("CREDITS"));
		Assert.Equal (0, SecurityPlayerPrefs.GetInt ("SpinCount", 0));

		SecurityPlayerPrefs.SetInt ("Credit", 9);
		Launch ();
		Tap ("bt_spin");
		Assert.False (Shown ("FreeView"));
		Assert.Equal (1, SecurityPlayerPrefs.GetInt ("SpinCount", 0));
	}

	[Fact]
	public void BetCyclesAndTheTotalFollows () {
		Launch ();
		// Starting from bet 1, each tap moves to the next value and wraps from 10 back to 1, and
		// TOTAL stays at bet × 9 lines.
		foreach (int bet in new int[] { 3, 5, 7, 10, 1 }) {
			Tap ("bt_bet", 0);
			Assert.Equal (bet, Shows ("BET"));
			Assert.Equal (bet * 9, Shows ("TOTAL"));
		}
	}

	[Fact]
	public void LinesCycleLightUpForAMomentAndTheTotalFollows () {
		Launch ();
		ArrayList images = Field<ArrayList> ("paylineImages");
		// Starting from 9 lines, the first tap wraps to 1. The bet stays at 1, so TOTAL equals the
		// line count.
		foreach (int lines in new int[] { 1, 3, 5, 7, 9, 1 }) {
			Tap ("bt_line", 0.1f);
			Assert.Equal (lines, Shows ("LINE"));
			Assert.Equal (lines, Shows ("TOTAL"));
			// For 0.1 s after a tap, only the active paylines are at alpha 1; half a second later
			// every payline is back at 0.3.
			Assert.Equal (lines, images.Cast<GameObject> ().Count (line => line.GetComponent<Image> ().color.a == 1));
			Scene.Run (0.5f);
			Assert.All (images.Cast<GameObject> (), line => Assert.Equal (0.3f, line.GetComponent<Image> ().color.a));
		}
	}

	[Fact]
	public void MaxBetBetsTenAndSpins () {
		Launch ();
		Tap ("bt_maxbet");
		Assert.Equal (10, Shows ("BET"));
		// The max bet is 10, so the total is 90 (10 × 9 lines), and the spin runs at once.
		Assert.Equal (90, Shows ("TOTAL"));
		Assert.Equal (700 - 90 + Shows ("WINNINGS"), Shows ("CREDITS"));
		Assert.Equal (1, SecurityPlayerPrefs.GetInt ("SpinCount", 0));
	}

	[Fact]
	public void FreeCreditsViewOpensTicksBlinksAndCloses () {
		Launch ();
		Image free = Scene.Buttons ().Single (b => Scene.Label (b) == "bt_free").image;
		// The sprite is sampled every 0.5 s for two seconds; seeing both sprites shows that the
		// button alternates while a reward is ready.
		string[] seen = Enumerable.Range (0, 4).Select (i => { Scene.Run (0.5f); return free.sprite.name; }).ToArray ();
		Assert.Contains ("bt_free", seen);
		Assert.Contains ("bt_free_fire", seen);

		Tap ("bt_free");
		Assert.True (Shown ("FreeView"));
		Assert.Contains ("Interstitial ad shown", Log);
		Assert.Contains ("[FreeView] 700 | CURRENT CREDITS", Screen);
		string countdown = Field<Text> ("hourlyText").text;
		Assert.StartsWith ("00:0", countdown);
		// Scene.Tap returns a message for a button that is not interactable and null on success,
		// which is what Tap asserts. On a fresh launch the hourly reward is not ready yet.
		Assert.Equal ("\"HourlyObject\" is not interactable.", Scene.Tap ("HourlyObject"));
		// The countdown is expected to follow the system clock, not Scene.Run's simulated time, so
		// the test sleeps for more than a real second before it checks that the text has changed.
		System.Threading.Thread.Sleep (1100);
		Scene.Run (0.1f);
		Assert.NotEqual (countdown, Field<Text> ("hourlyText").text);

		Tap ("bt_close");
		Assert.False (Shown ("FreeView"));
	}

	[Fact]
	public void FreeButtonRestsWhileNoRewardIsReady () {
		// The "ad" pref holds the next ad time as a UTC string; setting it 5 minutes ahead means
		// no reward is ready.
		SecurityPlayerPrefs.SetString ("ad", DateTime.UtcNow.AddMinutes (5).ToString ());
		Launch ();
		Image free = Scene.Buttons ().Single (b => Scene.Label (b) == "bt_free").image;
		for (int i = 0; i < 4; i++) {
			Scene.Run (0.5f);
			Assert.Equal ("bt_free", free.sprite.name);
		}
	}

	[Fact]
	public void RewardedVideoPaysAndWaitsFiveMinutes () {
		Launch ();
		Tap ("bt_free");
		Tap ("RewardAds");
		Assert.Contains ("The ad was successfully shown.", Log);
		// The video pays 100 (700 → 800), and the five-minute wait starts at once, shown as 04:5x.
		Assert.Contains ("[FreeView] 800 | CURRENT CREDITS", Screen);
		Assert.Equal (800, Shows ("CREDITS"));
		Assert.Contains ("Next ad in 04:5", Screen);
		Assert.Equal ("\"RewardAds\" is not interactable.", Scene.Tap ("RewardAds"));
		// The stored next-ad time must lie between 4.8 and 5 minutes from now.
		Assert.InRange (DateTime.Parse (SecurityPlayerPrefs.GetString ("ad", "")) - DateTime.UtcNow, TimeSpan.FromMinutes (4.8), TimeSpan.FromMinutes (5));
	}

	[Fact]
	public void SettingsViewButtons () {
		Launch ();
		Tap ("bt_setting");
		Assert.True (Shown ("InfoView"));
		Assert.Contains ("Interstitial ad shown", Log);
		Tap ("Achievements");
		Assert.Contains ("Achievements: ", Log);
		Tap ("Leaderboard");
		Assert.Contains ("Leaderboard YOUR_LEADERBOARD_ID", Log);
		Tap ("Write Review");
		Assert.Contains ("OpenURL: market://details?id=com.examplegames.x2345", Log);
		Tap ("More Games");
		Assert.Contains ("OpenURL: market://search?q=pub:Example Games", Log);
		Tap ("bt_close");
		Assert.False (Shown ("InfoView"));
		Tap ("bt_leader");
		// The leaderboard is logged twice, once from the settings view and once from bt_leader.
		// Splitting on the text gives one more piece than there are matches.
		Assert.Equal (2, Log.Split ("Leaderboard YOUR_LEADERBOARD_ID").Length - 1);
	}

	[Fact]
	public void SoundSettingFlipsBothButtonsAndTheReelSound () {
		Launch ();
		Tap ("soundButton");
		Assert.Equal ("bt_sound_off", GameObject.Find ("soundButton").GetComponent<Image> ().sprite.name);
		Assert.Equal ("bt_sound_off", GameObject.Find ("soundButton_inner").GetComponent<Image> ().sprite.name);
		// The sound setting is stored as the string "False".
		Assert.Equal ("False", SecurityPlayerPrefs.GetString ("isSound", ""));
		Tap ("bt_spin", 0.5f);
		Assert.False (Field<AudioSource> ("reelSource").isPlaying);

		// The relaunch reads the stored setting, and the inner button in settings turns both
		// buttons and the reel sound back on.
		Launch ();
		Assert.Equal ("bt_sound_off", GameObject.Find ("soundButton").GetComponent<Image> ().sprite.name);
		Tap ("bt_setting");
		Tap ("soundButton_inner", 0);
		Assert.Equal ("bt_sound_on", GameObject.Find ("soundButton").GetComponent<Image> ().sprite.name);
		Assert.Equal ("bt_sound_on", GameObject.Find ("soundButton_inner").GetComponent<Image> ().sprite.name);
		Tap ("bt_close");
		Tap ("bt_spin", 0.5f);
		Assert.True (Field<AudioSource> ("reelSource").isPlaying);
	}

	[Fact]
	public void BannerFromTheSecondLaunchOpensItsLinkAndCloses () {
		// Play pointed http_proxy at CrossPort, so the game's cross-promotion requests reach this
		// server, which serves the test output folder.
		CrossServer server = new CrossServer (CrossPort, AppContext.BaseDirectory);
		server.Start ();
		try {
			Launch ();
			Assert.False (Shown ("BannerView"));

			Launch ();
			Assert.True (Shown ("BannerView"));
			// On the second launch the banner is shown and its image is cached in
			// temporaryCachePath as poker.png.
			Assert.True (File.Exists (Path.Combine (Application.temporaryCachePath, "poker.png")));
			Tap ("Banner");
			Assert.Contains ("OpenURL: market://details?id=com.examplegames.poker", Log);
			Assert.False (Shown ("BannerView"));

			Launch ();
			// On the third launch the banner is expected to load from the cached file; its path is
			// logged.
			Assert.Contains ("filePath: " + Application.temporaryCachePath, Log);
			Tap ("BannerClose");
			Assert.False (Shown ("BannerView"));

			// The "banner" pref holds a time. Moving it 5 hours into the past and then resuming
			// from pause brings the banner back without a relaunch.
			SecurityPlayerPrefs.SetString ("banner", DateTime.UtcNow.AddHours (-5).ToString ());
			EngineHost.SendApplicationPause (false);
			Scene.Run (10);
			Assert.True (Shown ("BannerView"));
		} finally {
			server.Stop ();
		}
	}

	[Fact]
	public void SavedStateSurvivesARestartUnreadable () {
		Launch ();
		Tap ("bt_line", 0);
		Tap ("bt_spin");
		string before = Screen;

		Launch ();
		Assert.Equal (before, Screen);
		Assert.Equal (1, Shows ("LINE"));
		string prefs = File.ReadAllText (PrefsFile);
		Assert.DoesNotContain ("Credit", prefs);
		Assert.DoesNotContain ("\"" + Shows ("CREDITS") + "\"", prefs);
	}

	[Fact]
	public void NativeCallbacks () {
		Launch ();
		// "cancelIAP" leaves interstitials on, so opening bt_free still shows one.
		Scene.root.SendMessage ("ResultBuyItem", "cancelIAP");
		Tap ("bt_free");
		Assert.Contains ("Interstitial ad shown", Log);
		Tap ("bt_close");

		Scene.root.SendMessage ("ResultBuyItem", "com.samplestudio.x2345.iap.noad");
		Tap ("bt_setting");
		// After the noad purchase, opening settings adds no interstitial, so the log still holds
		// exactly one.
		Assert.Single (Log.Split ("Interstitial ad shown").Skip (1));

		Launch ();
		// The log carries over from the launch above; restoring noad after a relaunch must also
		// keep bt_free from adding a second interstitial.
		Scene.root.SendMessage ("ResultRestoreItem", "com.samplestudio.x2345.iap.noad");
		Assert.Contains ("Restore completed.", Log);
		Tap ("bt_free");
		Assert.Single (Log.Split ("Interstitial ad shown").Skip (1));

		// Confirming "Review" opens the store page and stores isReview as "True".
		Scene.root.SendMessage ("ResultConfirmView", "Review");
		Assert.Contains ("OpenURL: market://details?id=com.examplegames.x2345", Log);
		Assert.Equal ("True", SecurityPlayerPrefs.GetString ("isReview", ""));
	}
}
