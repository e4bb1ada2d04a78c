/*
 * Checks the game's pay table and its reward and storage rules directly. payout calls Game's
 * private getWin by reflection on a launched scene and reads back win. PaylinePayouts isolates
 * payline 9 by subtracting the pay for 8 active lines from the pay for 9. The other tests set
 * prefs before Launch and then read the screen, the prefs file or the cache folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using UnityEngine;
using Xunit;

// The rules that the game rests on.
public class RuleTests : Play {

	// what getWin pays over these paylines, for rows of symbols (top, middle, bottom) of each reel
	static int payout (int[][] rows, int lines, int bet) {
		Game game = Scene.root.GetComponent<Game> ();
		// win and payline_win (one slot per payline, 9 in all) are reset before each call, so the
		// value read back holds only this call's result.
		typeof (Game).GetField ("win", BindingFlags.Instance | BindingFlags.NonPublic).SetValue (game, 0);
		typeof (Game).GetField ("payline_win", BindingFlags.Instance | BindingFlags.NonPublic).SetValue (game, new int[9][]);
		typeof (Game).GetMethod ("getWin", BindingFlags.Instance | BindingFlags.NonPublic).Invoke (game, new object[] { rows, lines, bet });
		return Field<int> ("win");
	}

	// payline 9 runs through the bottom of reel 1, the middle of reel 2 and the bottom of reel 3
	[Theory]
	[InlineData (4, 1, 4, 10, 50000)]	// 4-1-4 on payline 9 at the max bet
	[InlineData (4, 1, 4, 5, 15000)]
	[InlineData (4, 2, 4, 1, 2000)]		// 4-x-4
	[InlineData (5, 5, 5, 1, 50)]		// sevens
	[InlineData (4, 5, 5, 1, 100)]		// with a double
	[InlineData (6, 6, 6, 1, 40)]
	[InlineData (5, 6, 5, 2, 50)]		// mixed
	[InlineData (7, 7, 4, 1, 60)]		// bars
	[InlineData (8, 3, 8, 1, 60)]
	[InlineData (9, 9, 9, 3, 30)]
	[InlineData (9, 7, 6, 1, 5)]		// any bars
	[InlineData (0, 1, 4, 1, 20)]		// a single multiplier beside a double
	[InlineData (0, 3, 0, 2, 6)]		// a single multiplier
	[InlineData (4, 0, 0, 3, 6)]		// one double
	[InlineData (4, 0, 4, 3, 24)]		// two doubles
	[InlineData (5, 0, 9, 10, 0)]		// nothing
	public void PaylinePayouts (int left, int middle, int right, int bet, int expected) {
		Launch ();
		// rows[reel][row] uses row 0 for the top and row 2 for the bottom; every other cell holds
		// symbol 0.
		int[][] rows = { new int[] { 0, 0, left }, new int[] { 0, middle, 0 }, new int[] { 0, 0, right } };
		Assert.Equal (expected, payout (rows, 9, bet) - payout (rows, 8, bet));
	}

	[Fact]
	public void OnlyTheActivePaylinesCount () {
		Launch ();
		// Sevens on the bottom row of every reel lie on payline 2, so one active line pays 0 and
		// three lines pay 50, the same as 5-5-5 at bet 1 above.
		int[][] rows = { new int[] { 0, 0, 5 }, new int[] { 0, 0, 5 }, new int[] { 0, 0, 5 } };	// sevens on payline 2
		Assert.Equal (0, payout (rows, 1, 1));
		Assert.Equal (50, payout (rows, 3, 1));
	}

	[Fact]
	public void RewardsPayOnceWhenReadyAndStartTheNextWait () {
		// The hourly and daily rewards fell due a second ago, while the next ad is still a minute
		// away, so RewardAds cannot be tapped.
		SecurityPlayerPrefs.SetString ("hourly", DateTime.UtcNow.AddSeconds (-1).ToString ());
		SecurityPlayerPrefs.SetString ("daily", DateTime.UtcNow.AddSeconds (-1).ToString ());
		SecurityPlayerPrefs.SetString ("ad", DateTime.UtcNow.AddMinutes (1).ToString ());
		Launch ();
		Tap ("bt_free");
		Assert.Contains ("Get 120 Credits | Collect free 500 CREDITS every day! | Get 500 Credits", Screen);
		Assert.Equal ("\"RewardAds\" is not interactable.", Scene.Tap ("RewardAds"));

		Tap ("HourlyObject");
		// 700 + 120 hourly = 820; the daily reward then adds 500, giving 1320.
		Assert.Equal (820, Shows ("CREDITS"));
		Assert.Equal ("\"HourlyObject\" is not interactable.", Scene.Tap ("HourlyObject"));
		// Collecting a reward restarts its wait, so the hourly countdown shows just under an hour
		// and the daily one just under 24 hours.
		Assert.Contains ("| 00:59:5", Screen);

		Tap ("DailyObject");
		Assert.Equal (1320, Shows ("CREDITS"));
		Assert.Equal (1320, SecurityPlayerPrefs.GetInt ("Credit", 0));
		Assert.Contains ("| 23:59:5", Screen);
		Assert.InRange (DateTime.Parse (SecurityPlayerPrefs.GetString ("daily", "")) - DateTime.UtcNow, TimeSpan.FromHours (23.9), TimeSpan.FromHours (24));
	}

	[Fact]
	public void SavedPrefsHideKeysAndValuesAndATamperedValueReadsAsTheDefault () {
		// Writing before Launch leaves a prefs file with exactly one entry, and neither its key
		// nor its value shows "Credit" or 5000 in plain text.
		SecurityPlayerPrefs.SetInt ("Credit", 5000);
		string file = PrefsFile;
		Dictionary<string, string> prefs = JsonSerializer.Deserialize<Dictionary<string, string>> (File.ReadAllText (file));
		KeyValuePair<string, string> credit = Assert.Single (prefs);
		Assert.DoesNotContain ("Credit", credit.Key);
		Assert.DoesNotContain ("5000", credit.Value);
		Launch ();
		Assert.Equal (5000, Shows ("CREDITS"));

		char[] value = credit.Value.ToCharArray ();
		// Changing one character of the stored value must make the read fail and return the
		// default, -1.
		value [30] = value [30] == 'A' ? 'B' : 'A';
		PlayerPrefs.SetString (credit.Key, new string (value));
		Assert.Equal (-1, SecurityPlayerPrefs.GetInt ("Credit", -1));
		// A value that cannot be read at launch falls back to the 700 starting credits.
		PlayerPrefs.SetString (credit.Key, "not encrypted");
		Launch ();
		Assert.Equal (700, Shows ("CREDITS"));
	}

	[Fact]
	public void NoBannerWhenTheServerIsDownOrHasNoOtherGame () {
		// With no server on CrossPort, even a second launch shows no banner, and the credits are
		// unaffected.
		Launch ();
		Launch ();
		Assert.False (Shown ("BannerView"));
		Assert.Contains ("700 | CREDITS", Screen);

		// The catalog's only entry is this game, so no banner is shown and nothing is cached.
		CrossServer server = StartCrossServer ("examplegames.x2345|x2345.png|market://x2345|itms-apps://x2345");
		try {
			Launch ();
			Assert.False (Shown ("BannerView"));
			Assert.Empty (Directory.GetFiles (Application.temporaryCachePath));
		} finally {
			server.Stop ();
		}
	}
}
