/*
 * Runs a three-reel, nine-payline slot machine built entirely from Unity UI objects created in
 * code. Awake fixes a world 1136 units tall and sets up audio and online services; Start restores
 * credits, reel stops and reward deadlines from SecurityPlayerPrefs and builds the game,
 * free-credit and settings views. A spin settles its payout in startSpin and getWin before any
 * reel moves. It then passes through the callbacks onReelBroke, onReelStopped and onReelAdjusted
 * to adjustReel, stopSpin and updateResult, which pays out, saves and reports to the social
 * platform. The isSpinning flag locks the betting buttons for the whole spin, and Update counts
 * down the hourly, daily and video-ad rewards once a second.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System.Runtime.InteropServices;
using System.IO;
using System.Linq;
using GoogleMobileAds;
using TapjoyUnity;
using GooglePlayGames;

/// <summary>
/// Expects scene objects named GameView, FreeView, InfoView and BannerView, a GoogleMobileAdsScript
/// on this same GameObject, and at least one clip in reelSound, because Awake and Start read all of
/// these without checking for them.
/// </summary>
public class Game : MonoBehaviour {

	/// <summary>
	/// The "__Internal" library name binds these externs to native functions linked into the player
	/// binary itself, which is how Unity reaches iOS plug-in code.
	/// </summary>
	[DllImport ("__Internal")]
	public static extern void _ShowAlertView (string title, string message, string buttonOKText);	
	
	[DllImport ("__Internal")]
	public static extern void _ShowConfirmView (string title, string message, string buttonNoText, string buttonYesText);	
	
	[DllImport ("__Internal")]
	private static extern void _InAppInit(); 
	
	[DllImport ("__Internal")]
	private static extern void _BuyItem (string strProductId);
	
	[DllImport ("__Internal")]
	private static extern void _RestoreCompletedTransactions ();	

	private const string PROJECT_NAME = "Double 345";
	private const string PROJECT_ID = "x2345";
	private const string PROJECT_VERSION = "1.0";
	private const string COMMON_FONT = "Fonts/Rambla-Bold";
	private const string NUMBER_FONT = "Fonts/Digital-7MonoA";
	
	private const string APPLE_ID = "YOUR_APPLE_APP_ID";
	private const string APP_ID = "com.examplegames.x2345";
	private const string CROSS_URL = "http://cross.example/cross/?title=examplegames.x2345";
	/// <summary>
	/// The store review address is concatenated with APPLE_ID at compile time, so changing APPLE_ID
	/// changes this constant too.
	/// </summary>
	private const string REVIEW_URL_IOS = "http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=" + APPLE_ID + "&pageNumber=0&sortOrdering=2&type=Purple+Software&mt=8";
	/// <summary>
	/// The Android store URI is built from APP_ID; onReview opens it.
	/// </summary>
	private const string REVIEW_URL_ANDROID = "market://details?id=" + APP_ID;
	private const string FACEBOOK_URL = "http://www.facebook.com/samplestudio";
	private const string DEVELOPER_URL_IOS = "itms-apps://itunes.com/apps/example-games";
	/// <summary>
	/// onCompany opens this search URI in the store.
	/// </summary>
	private const string DEVELOPER_URL_ANDROID = "market://search?q=pub:Example Games";
	
	/// <summary>
	/// Screen size in pixels, read once in Awake; a later change in resolution or orientation does
	/// not update these values.
	/// </summary>
	private float S_WIDTH;
	private float S_HEIGHT;
	/// <summary>
	/// The UI world size: the height is fixed at 1136 and the width follows the aspect ratio. Every
	/// full-screen layer and the off-screen parking spots of the popups use these two values.
	/// </summary>
	private float W_WIDTH;
	private float W_HEIGHT;

	/// <summary>
	/// Starting balance used only when no "Credit" key has been saved yet.
	/// </summary>
	private const int CREDITS = 700;
	/// <summary>
	/// Amounts added by getHourly, getDaily and getAdReward, and also written into the popup
	/// labels.
	/// </summary>
	private const int HOURLY_REWARD = 120;
	private const int DAILY_REWARD = 500;
	private const int AD_REWARD = 100;
	private const int REEL_COUNT = 3;
	/// <summary>
	/// Sizes payline_win and stats_type and is the upper end of the line count that onLineOne
	/// cycles through.
	/// </summary>
	private const int PAYLINES = 9;
	/// <summary>
	/// The cap on bet. It also sets the lucky-streak threshold, the reel-cover effect threshold and
	/// the condition for the 50000 jackpot.
	/// </summary>
	private const int MAXBET = 10;

	// Touch
	private bool isTouch;
	private float touchPosX;
	private float touchPosY;
	
	private float touchPosX0;
	private float touchPosY0;
	
	private float touchWorldX0;
	private float touchWorldX;

	private bool isMovingX;

	public AudioClip buttonSound;
	public AudioClip stopSound;
	public AudioClip winSound;
	public AudioClip loseSound;
	public AudioClip adjustSound;
	public AudioClip creditSound;
	
	/// <summary>
	/// spinReels picks one of these at random for each spin; Awake reads element 0, so the array
	/// must not be empty.
	/// </summary>
	public AudioClip[] reelSound;
	
	/// <summary>
	/// audioSource plays one-shot effects and is shared with the Number counters; reelSource
	/// carries only the looping spin sound, so stopping it does not cut any effect.
	/// </summary>
	private AudioSource audioSource;
	private AudioSource reelSource;

	/// <summary>
	/// freeView is parked at -W_WIDTH (left of the screen) and infoView at +W_WIDTH (right); moving
	/// a view to local zero is what shows it.
	/// </summary>
	private GameObject gameView;
	private GameObject freeView;
	private GameObject infoView;
	
	private GameObject bannerView;
	
	/// <summary>
	/// The big-win caption created in stopSpin; Update scales it in and out and destroys it after
	/// two seconds.
	/// </summary>
	private GameObject show;

	private bool isSound;
	private bool isNoAD;
	
	private bool isReview;
	
	/// <summary>
	/// True from the moment the stake is taken until the spin fully ends. Every bet, line and spin
	/// handler returns early while it is set.
	/// </summary>
	private bool isSpinning;
	private bool isFreeView;
	private bool isInfoView;
	
	/// <summary>
	/// isRunLineEffect keeps the payline cycle of runLineEffect going; isRunEffect makes Update
	/// animate show.
	/// </summary>
	private bool isRunLineEffect;
	private bool isRunEffect;

	/// <summary>
	/// Seconds since show appeared, advanced in Update by Time.deltaTime.
	/// </summary>
	private float timerEffect;
	
	/// <summary>
	/// Reloaded from the saved "SpinCount" at each spin; a value of 0 means the first spin ever,
	/// which forces a lucky streak.
	/// </summary>
	private int spin_count;
	/// <summary>
	/// Spins left in the current lucky streak; while above zero each spin gets better reel odds and
	/// counts it down by one.
	/// </summary>
	private int lucky_timer;

	/// <summary>
	/// creditNumber (game view) and creditNumber_free (free popup) both show credit. startSpin
	/// updates only the first, and onFreeCredits refreshes the second when the popup opens.
	/// </summary>
	private GameObject creditNumber;
	private GameObject creditNumber_free;
	private GameObject winNumber;
	private GameObject betNumber;
	private GameObject lineNumber;
	private GameObject totalNumber;
	private GameObject freeCredit;
	
	/// <summary>
	/// Entry i is the image for paylines[i], in the order initGameView adds them; highlightLine and
	/// runLineEffect index it that way.
	/// </summary>
	private ArrayList paylineImages;

	/// <summary>
	/// UTC moments at which each reward becomes claimable, saved as strings under "hourly", "daily"
	/// and "ad".
	/// </summary>
	private DateTime hourly;
	private DateTime daily;
	private DateTime ad;
	/// <summary>
	/// UtcNow ticks at the last timer refresh; Update compares whole seconds of this against the
	/// clock so that updateTimer runs at most once per second.
	/// </summary>
	private long ticks;
	
	private Text hourlyText;
	private Text dailyText;
	private Text adText;
	
	private Text hourlyGetText;
	private Text dailyGetText;
	private Text adWatchText;
	
	/// <summary>
	/// True means the reward can be claimed now and its button is enabled; updateTimer sets these,
	/// and the get methods clear them.
	/// </summary>
	private bool isHourly;
	private bool isDaily;
	private bool isAdAvailable;
	private bool isAdTimed;

	/// <summary>
	/// credit is the balance; line is the number of active paylines (1, 3, 5, 7 or 9 through
	/// onLineOne); bet is credits per line; win is this spin's payout summed over all lines.
	/// </summary>
	private int credit;
	private int line;
	private int bet;
	private int win;

	/// <summary>
	/// Each strip lists symbol codes by stop position. 0 is a blank, 4 doubles a payout on the
	/// outer reels, and 1 to 4 on the middle reel multiply it.
	/// </summary>
	private int[][] reel;				// Reel Array
	/// <summary>
	/// Each payline gives, per reel, the row it crosses: 0 is the stop before the center, 1 the
	/// center, 2 the stop after.
	/// </summary>
	private int[][] paylines;	 		// play lines

	/// <summary>
	/// Values run from 0 to strip length minus 1; reel_item rows 0, 1 and 2 hold the symbols at
	/// index-1, index and index+1, wrapping around the strip.
	/// </summary>
	private int[] reel_index;			// Display Reel index
	private int[][] reel_item;			// Display Reel item
	/// <summary>
	/// Subtracted from reel_index when the stop positions are saved, and used by adjustReel to
	/// decide whether a reel needs a correcting move.
	/// </summary>
	private int[] reel_adjust;			// adjust reel
	/// <summary>
	/// Per active line: a result code where lower means a bigger win. stopSpin picks the caption
	/// from the minimum, 100 means no win, and codes 1 to 14 index achievementID.
	/// </summary>
	private int[] win_type;				// win type
	
	/// <summary>
	/// For each payline, three 0/1 flags marking which reel cells belong to the win; entries past
	/// the active line count stay null.
	/// </summary>
	private int[][] payline_win;		// payline is win
	
	
	
	private int[] reel_status;			// 1:spin, 0:stop
	/// <summary>
	/// Link opened when the cross-promotion banner is tapped, taken from the second field of the
	/// server response.
	/// </summary>
	private string bannerLink;
	/// <summary>
	/// Set while a banner is on screen so that wwwBannerInfo and wwwBannerImage do not stack a
	/// second one.
	/// </summary>
	private bool isBanner;
	
	private int[] stats_type;
	private int big_win;

	// Ads
	[SerializeField]
	string iosGameId;

	/// <summary>
	/// Filled in the Inspector; Start passes androidGameId and enableTestMode to
	/// Advertisement.Initialize.
	/// </summary>
	[SerializeField]
	string androidGameId;

	[SerializeField]
	bool enableTestMode;

	/// <summary>
	/// Indexed by win_type - 1, so result codes 1 to 14 each map to one entry and updateResult
	/// skips higher codes.
	/// </summary>
	private string[] achievementID = {
		"YOUR_ACHIEVEMENT_ID_1", 
		"YOUR_ACHIEVEMENT_ID_2", 
		"YOUR_ACHIEVEMENT_ID_3", 
		"YOUR_ACHIEVEMENT_ID_4", 
		"YOUR_ACHIEVEMENT_ID_5",
		"YOUR_ACHIEVEMENT_ID_6",
		"YOUR_ACHIEVEMENT_ID_7",
		"YOUR_ACHIEVEMENT_ID_8",
		"YOUR_ACHIEVEMENT_ID_9",
		"YOUR_ACHIEVEMENT_ID_10",
		"YOUR_ACHIEVEMENT_ID_11",
		"YOUR_ACHIEVEMENT_ID_12",
		"YOUR_ACHIEVEMENT_ID_13",
		"YOUR_ACHIEVEMENT_ID_14"
	};
		 
	// Use this for initialization
	void Awake () {
		 
		// Awake runs before Start, so the world size and audio sources set up here are ready when
		// Start builds the views.
		Physics.gravity = new Vector3 (0, 0, 0);

		S_WIDTH = Screen.width;
		S_HEIGHT = Screen.height;
		// An orthographic size of 568 shows 1136 units vertically, matching W_HEIGHT; the width
		// follows the aspect, so a 1080x1920 screen gives 1136 * 0.5625 = 639 units.
		Camera.main.orthographicSize = 568;
		W_WIDTH = 1136 * (S_WIDTH / S_HEIGHT);
		W_HEIGHT = 1136;

		Application.targetFrameRate = 60;
		if (S_HEIGHT > 1000) {
			Time.fixedDeltaTime = 0.005f;
		} else {
			Time.fixedDeltaTime = 0.005f;
		}

		// Add audio component to sound
		audioSource = this.gameObject.AddComponent<AudioSource> ();
		// playOnAwake is off so neither source makes a sound until playSound or spinReels asks for
		// one.
		audioSource.playOnAwake = false;
		reelSource = this.gameObject.AddComponent<AudioSource>();
		reelSource.playOnAwake = false;
		reelSource.volume = 0.5f;
		reelSource.loop = true;
		// The looping source starts with the first clip; spinReels swaps in a random one at each
		// spin.
		reelSource.clip = reelSound[0];
		
		// Both handlers only write to the log; connection failure does not block the game.
		Tapjoy.OnConnectSuccess += HandleConnectSuccess;
		Tapjoy.OnConnectFailure += HandleConnectFail;
		
		// Connect is skipped when a Tapjoy session is already open.
		if(!Tapjoy.IsConnected){
			Tapjoy.Connect ();
		}
		
		// Activate installs Google Play Games as the Social implementation, so the later
		// Social.localUser, ReportProgress, ReportScore and ShowAchievementsUI calls go to it; it
		// has to come before Authenticate.
		PlayGamesPlatform.Activate();
		Social.localUser.Authenticate (HandleAuthenticated);
	}
	
	public void HandleConnectSuccess(){
		Debug.Log ("Tapjoy connect successful.");
	}
	
	public void HandleConnectFail(){
		Debug.Log ("Tapjoy connect fail.");
	}

	/// <summary>
	/// Restores saved state, builds the three views, then may start the banner fetch and
	/// initializes Unity Ads. initFreeView must run before any updateTimer call, because it creates
	/// the countdown texts and the named reward buttons that updateTimer uses.
	/// </summary>
	void Start () {

		
		// Flags are stored as bool.ToString text ("True" or "False") and parsed back; a stored
		// value that is not one of these makes bool.Parse throw.
		isSound = bool.Parse (SecurityPlayerPrefs.GetString ("isSound", true.ToString ()));
		isReview = bool.Parse(SecurityPlayerPrefs.GetString("isReview", false.ToString()));
		isNoAD = false;

		// First-launch defaults: the hourly reward opens 10 minutes from now, the daily one in an
		// hour, and the ad reward at once. DateTime.Parse reads back what DateTime.ToString wrote.
		hourly = DateTime.Parse (SecurityPlayerPrefs.GetString ("hourly", DateTime.UtcNow.AddMinutes(10).ToString ()));
		daily = DateTime.Parse (SecurityPlayerPrefs.GetString ("daily", DateTime.UtcNow.AddHours(1).ToString ()));
		ad = DateTime.Parse (SecurityPlayerPrefs.GetString ("ad", DateTime.UtcNow.ToString ()));
		
		// Writing the deadlines back keeps the first-launch defaults fixed; without this, each
		// launch would push the default deadlines forward again.
		SecurityPlayerPrefs.SetString ("hourly", hourly.ToString());
		SecurityPlayerPrefs.SetString ("daily", daily.ToString());
		SecurityPlayerPrefs.SetString ("ad", ad.ToString());

		// bet always starts at 1 here, while credit and line come from the saved keys.
		spin_count = SecurityPlayerPrefs.GetInt ("SpinCount", 0);
		credit = SecurityPlayerPrefs.GetInt ("Credit", CREDITS);
		bet = 1;
		line = SecurityPlayerPrefs.GetInt ("Line", PAYLINES);
		win = 0;
		
		lucky_timer = 0;
		
		isSpinning = false;
		isRunEffect = false;
		timerEffect = 0;

		// Sized for all paylines here; getWin replaces it with an array sized to the active line
		// count at each spin.
		win_type = new int[PAYLINES];

		// reel set up
		
		reel = new int[REEL_COUNT][];
		
		// All three strips have 38 stops. On strips 0 and 2 every odd index is a blank, so an even
		// center index shows a symbol. Symbol 4 appears once per strip (index 10, 6 and 4), and
		// symbols 1, 2 and 3 exist only on strip 1, at indices 4, 5, 10, 11 and 12.
		reel [0] = new int[]{5,0,6,0,7,0,9,0,8,0,4,0,9,0,8,0,7,0,9,0,8,0,5,0,6,0,7,0,9,0,8,0,7,0,9,0,8,0};
		
		
		reel [1] = new int[]{5,0,9,0,2,3,4,0,7,0,3,2,1,0,9,0,6,0,8,0,6,0,5,0,6,0,7,0,9,0,8,0,7,0,9,0,8,0};
		
		
		reel [2] = new int[]{5,0,6,0,4,0,9,0,8,0,7,0,5,0,8,0,7,0,9,0,8,0,5,0,6,0,7,0,9,0,8,0,7,0,9,0,8,0};
		
		
		
		// paylines set up
		
		paylines = new int[][]{new int[]{1,1,1},new int[]{2,2,2},new int[]{0,0,0},new int[]{2,1,0},new int[]{0,1,2},new int[]{1,2,1},new int[]{1,0,1},new int[]{0,1,0},new int[]{2,1,2}}; 
		
		
		// Saved as "a|b|c" by updateResult and defaulting to 10, 11 and 4; int.Parse throws if a
		// part is missing or not a number.
		string[] reelPositions = SecurityPlayerPrefs.GetString("Reel", "10|11|4").Split(new char[]{'|'});
		reel_index = new int[REEL_COUNT];
		reel_index [0] = int.Parse(reelPositions[0]);
		reel_index [1] = int.Parse(reelPositions[1]);
		reel_index [2] = int.Parse(reelPositions[2]);

		// reel_item rows are allocated per reel inside startSpin, and payline_win is replaced
		// there as well.
		reel_status = new int[REEL_COUNT];
		reel_item = new int[REEL_COUNT][];
		payline_win = new int[PAYLINES][];
		reel_adjust = new int[REEL_COUNT];

		// find game View
		gameView = GameObject.Find ("GameView");
		// GameObject.Find returns null when no active object has the name, and the init methods
		// below would then throw when they parent to it.
		freeView = GameObject.Find ("FreeView");
		infoView = GameObject.Find ("InfoView");

		bannerView = GameObject.Find ("BannerView");

		paylineImages = new ArrayList ();

		// Each builder parents its UI under its own view; the free view ends up parked left and
		// the info view parked right, while the game view stays in place.
		initFreeView ();
		initInfoView ();
		initGameView ();
		
		// The banner is fetched from the second launch on; the counter is bumped after the check,
		// so the first launch sees 0 and skips it.
		int openCount = SecurityPlayerPrefs.GetInt("OpenCount", 0);
		if (openCount > 0) {	
			StartCoroutine(wwwBannerInfo());
		}
		SecurityPlayerPrefs.SetInt("OpenCount", openCount + 1);
		  
		stats_type = new int[PAYLINES + 4];
 



		 
		// Initialize the Ads listeners and service if a valid Game ID is provided.
		string gameId = androidGameId;
		
		// Initialization is attempted only with a non-empty ID on a supported platform, and is
		// skipped if Unity Ads is already running.
		if (string.IsNullOrEmpty (gameId)) {
			Debug.LogError("Failed to initialize Unity Ads. Game ID is null or empty.");
		} else if (!Advertisement.isSupported) {
			Debug.LogWarning("Unable to initialize Unity Ads. Platform not supported.");
		} else if (Advertisement.isInitialized) { // Ensure we don't reinitialize if already initialized (eg. switching between game and menu scenes)
			Debug.Log("Unity Ads is already initialized." + enableTestMode);
		} else {
			Debug.Log(string.Format("Initialize Unity Ads using Game ID {0} with Test Mode {1}.", gameId,
			                        (enableTestMode) ? "enabled" : "disabled"));
			Advertisement.Initialize (gameId, enableTestMode);
		}
	}
	
	void HandleAuthenticated(bool success){
		Debug.Log ("HandleAuthenticated: " + success);
	}
	
	void HandleAchievement(bool success) {
		Debug.Log("AchievementReport: " + (success?"Success":"Fail"));
	}

	// free view
	void initFreeView(){
		
		// bg
		GameObject bg = new GameObject ();
		// Builds the free-credits popup: a half-transparent black layer exactly one world screen
		// in size, the popup art, a close button, the credit counter and three reward buttons
		// whose state comes from the saved deadlines.
		bg.AddComponent<Image> ().canvasRenderer.SetColor (new Color (0, 0, 0, 0.5f));
		RectTransform bg_rt = bg.GetComponent<RectTransform> ();
		bg_rt.offsetMin = new Vector2 (- W_WIDTH / 2, - W_HEIGHT / 2);
		bg_rt.offsetMax = new Vector2 (W_WIDTH / 2, W_HEIGHT / 2);
		bg.transform.SetParent (freeView.transform, false);
		bg.transform.localPosition = new Vector3 (0, 0, 0);

		// popup
		GameObject popup = new GameObject ();
		popup.AddComponent<Image> ().sprite = Resources.Load<Sprite>("Images/popup_freecredits");
		popup.GetComponent<Image> ().SetNativeSize ();
		popup.transform.SetParent (bg.transform, false);
		popup.transform.localPosition = Vector3.zero;
		
		// close button
		GameObject close_button = new GameObject ();
		close_button.AddComponent<Image> ().sprite = Resources.Load<Sprite>("Images/bt_close");
		close_button.GetComponent<Image> ().SetNativeSize ();
		close_button.AddComponent<Button> ().image = close_button.GetComponent<Image> ();
		close_button.GetComponent<Button> ().onClick.AddListener (closeFreeCredits);
		close_button.transform.SetParent (bg.transform, false);
		// SetNativeSize has run, so the rect is the sprite's size; the close button sits on the
		// popup's right edge, 60 units below its top edge.
		close_button.transform.localPosition = new Vector3 (popup.GetComponent<RectTransform> ().rect.size.x / 2, popup.GetComponent<RectTransform> ().rect.size.y / 2 - 60);
		
		// total credit
		GameObject total_credit = new GameObject ();
		total_credit.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/number_bg_l");
		total_credit.GetComponent<Image> ().SetNativeSize ();
		total_credit.transform.SetParent (popup.transform, false);
		total_credit.transform.localPosition = new Vector3 (0, 250, 0);
		
		creditNumber_free = new GameObject ();
		creditNumber_free.AddComponent<Text> ().font = Resources.Load<Font> (NUMBER_FONT);		
		creditNumber_free.GetComponent<Text> ().text = string.Empty;
		creditNumber_free.GetComponent<Text> ().alignment = TextAnchor.MiddleRight;
		creditNumber_free.GetComponent<Text> ().color = Color.red;
		creditNumber_free.GetComponent<Text> ().fontSize = 45;
		// The popup's own counter is seeded with the current credit and shares the effect source
		// and credit sound with the main counter.
		creditNumber_free.AddComponent<Number> ().SetNumber (credit);
		creditNumber_free.GetComponent<Number> ().SetAudio (audioSource, creditSound);
		creditNumber_free.AddComponent<Outline> ().effectColor = new Color (150 / 255.0f, 0 / 255.0f, 0 / 255.0f);
		creditNumber_free.GetComponent<RectTransform> ().offsetMax = new Vector2 (105, 50);
		creditNumber_free.GetComponent<RectTransform> ().offsetMin = new Vector2 (-105, -50);
		creditNumber_free.transform.SetParent (total_credit.transform, false);
		creditNumber_free.transform.localPosition = new Vector3 (0, 5, 0);
		
		GameObject total_title = new GameObject ();
		total_title.AddComponent<Text> ().font = Resources.Load<Font> (COMMON_FONT);		
		total_title.GetComponent<Text> ().text = "CURRENT CREDITS";
		total_title.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
		total_title.GetComponent<Text> ().fontSize = 25;
		total_title.GetComponent<Text> ().color = new Color (100 / 255.0f, 90 / 255.0f, 90 / 255.0f);
		total_title.GetComponent<RectTransform> ().offsetMax = new Vector2 (100, 50);
		total_title.GetComponent<RectTransform> ().offsetMin = new Vector2 (-100, -50);
		total_title.transform.SetParent (total_credit.transform, false);
		total_title.transform.localPosition = new Vector3 (0, 42, 0);
		
		// info
		GameObject info1 = new GameObject ();
		info1.AddComponent<Text> ().font = Resources.Load<Font> (COMMON_FONT);		
		info1.GetComponent<Text> ().text = "Collect free " + HOURLY_REWARD + " CREDITS every hour!";
		info1.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
		info1.GetComponent<Text> ().fontSize = 30;
		info1.GetComponent<Text> ().color = new Color (100 / 255.0f, 90 / 255.0f, 90 / 255.0f);
		info1.GetComponent<RectTransform> ().offsetMax = new Vector2 (250, 50);
		info1.GetComponent<RectTransform> ().offsetMin = new Vector2 (-250, -50);
		info1.transform.SetParent (popup.transform, false);
		info1.transform.localPosition = new Vector3 (0, 140, 0);
		
		// hourly button
		GameObject button1 = new GameObject ("HourlyObject");
		// The name "HourlyObject" is looked up by getHourly and updateTimer through
		// GameObject.Find, so it must stay unique and unchanged.
		button1.AddComponent<Image> ().sprite = Resources.Load<Sprite>("Images/bt_blue");
		button1.GetComponent<Image> ().SetNativeSize ();				
		button1.AddComponent<Button> ().image = button1.GetComponent<Image> ();
		button1.GetComponent<Button> ().onClick.AddListener (getHourly);
		button1.transform.localPosition = new Vector3 (0, 60, 0);
		button1.transform.SetParent (popup.transform, false);
		// One snapshot of now serves all three countdowns, so they agree with each other.
		ticks = DateTime.UtcNow.Ticks;
		
		GameObject hourlyTextObj = new GameObject ();
		hourlyText = hourlyTextObj.AddComponent<Text> ();
		hourlyText.font = Resources.Load<Font> (NUMBER_FONT);		
		// TimeSpan.ToString gives "hh:mm:ss.fffffff" for spans under a day, and the first 8
		// characters keep "hh:mm:ss"; for example 00:09:59.83 becomes "00:09:59". A past deadline
		// gives a leading "-", but that text is hidden below.
		hourlyText.text = new TimeSpan (hourly.Ticks - ticks).ToString ().Substring (0, 8);
		hourlyText.alignment = TextAnchor.MiddleCenter;
		hourlyText.color = new Color (100 / 255.0f, 90 / 255.0f, 90 / 255.0f);
		hourlyText.fontSize = 40;
		hourlyTextObj.AddComponent<Outline> ().effectColor = new Color (100 / 255.0f, 90 / 255.0f, 90 / 255.0f, 0.3f);
		hourlyTextObj.GetComponent<RectTransform> ().offsetMax = new Vector2 (200, 50);
		hourlyTextObj.GetComponent<RectTransform> ().offsetMin = new Vector2 (-200, -50);
		hourlyTextObj.transform.SetParent (button1.transform, false);
		hourlyTextObj.transform.localPosition = new Vector3 (0, 5, 0);
		
		GameObject hourlyGetTextObj = new GameObject ();
		hourlyGetText = hourlyGetTextObj.AddComponent<Text> ();
		hourlyGetText.font = Resources.Load<Font> (COMMON_FONT);		
		hourlyGetText.text = "Get " + HOURLY_REWARD + " Credits";
		hourlyGetText.alignment = TextAnchor.MiddleCenter;
		hourlyGetText.color = Color.white;
		hourlyGetText.fontSize = 35;
		hourlyGetTextObj.AddComponent<Outline> ().effectColor = Color.black;
		hourlyGetTextObj.GetComponent<RectTransform> ().offsetMax = new Vector2 (200, 50);
		hourlyGetTextObj.GetComponent<RectTransform> ().offsetMin = new Vector2 (-200, -50);
		hourlyGetTextObj.transform.SetParent (button1.transform, false);
		hourlyGetTextObj.transform.localPosition = new Vector3 (0, 0, 0);
		
		// A deadline strictly before now makes the reward claimable; otherwise the countdown shows
		// and the button ignores clicks.
		if (hourly.Ticks < ticks) {
			isHourly = true;
			hourlyText.enabled = false;
			hourlyGetText.enabled = true;
		} else {
			isHourly = false;
			hourlyText.enabled = true;
			hourlyGetText.enabled = false;
			button1.GetComponent<Button>().interactable = false;
		}
		
		// info
		GameObject info2 = new GameObject ();
		info2.AddComponent<Text> ().font = Resources.Load<Font> (COMMON_FONT);		
		info2.GetComponent<Text> ().text = "Collect free " + DAILY_REWARD + " CREDITS every day!";
		info2.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
		info2.GetComponent<Text> ().fontSize = 30;
		info2.GetComponent<Text> ().color = new Color (100 / 255.0f, 90 / 255.0f, 90 / 255.0f);
		info2.GetComponent<RectTransform> ().offsetMax = new Vector2 (250, 50);
		info2.GetComponent<RectTransform> ().offsetMin = new Vector2 (-250, -50);
		info2.transform.SetParent (popup.transform, false);
		info2.transform.localPosition = new Vector3 (0, -40, 0);
		
		// daily button
		GameObject button2 = new GameObject ("DailyObject");
		// The name "DailyObject" is looked up by getDaily and updateTimer.
		button2.AddComponent<Image> ().sprite = Resources.Load<Sprite>("Images/bt_blue");
		button2.GetComponent<Image> ().SetNativeSize ();				
		button2.AddComponent<Button> ().image = button2.GetComponent<Image> ();
		button2.GetComponent<Button> ().onClick.AddListener (getDaily);
		button2.transform.localPosition = new Vector3 (0, -120, 0);
		button2.transform.SetParent (popup.transform, false);
		
		Debug.Log ("isDaily: " + isDaily.ToString ());
		
		GameObject dailyTextObj = new GameObject ();
		dailyText = dailyTextObj.AddComponent<Text> ();
		dailyText.font = Resources.Load<Font> (NUMBER_FONT);		
		// Same "hh:mm:ss" slice as the hourly countdown; a fresh daily deadline is just under 24
		// hours away, so the span stays below one day.
		dailyText.text = new TimeSpan (daily.Ticks - ticks).ToString ().Substring (0, 8);
		dailyText.alignment = TextAnchor.MiddleCenter;
		dailyText.color = new Color (100 / 255.0f, 90 / 255.0f, 90 / 255.0f);
		dailyText.fontSize = 40;
		dailyTextObj.AddComponent<Outline> ().effectColor = new Color (100 / 255.0f, 90 / 255.0f, 90 / 255.0f, 0.3f);
		dailyTextObj.GetComponent<RectTransform> ().offsetMax = new Vector2 (200, 50);
		dailyTextObj.GetComponent<RectTransform> ().offsetMin = new Vector2 (-200, -50);
		dailyTextObj.transform.SetParent (button2.transform, false);
		dailyTextObj.transform.localPosition = new Vector3 (0, 5, 0);
		
		
		GameObject dailyGetTextObj = new GameObject ();
		dailyGetText = dailyGetTextObj.AddComponent<Text> ();
		dailyGetText.font = Resources.Load<Font> (COMMON_FONT);		
		dailyGetText.text = "Get " + DAILY_REWARD + " Credits";
		dailyGetText.alignment = TextAnchor.MiddleCenter;
		dailyGetText.color = Color.white;
		dailyGetText.fontSize = 35;
		dailyGetTextObj.AddComponent<Outline> ().effectColor = Color.black;
		dailyGetTextObj.GetComponent<RectTransform> ().offsetMax = new Vector2 (200, 50);
		dailyGetTextObj.GetComponent<RectTransform> ().offsetMin = new Vector2 (-200, -50);
		dailyGetTextObj.transform.SetParent (button2.transform, false);
		dailyGetTextObj.transform.localPosition = new Vector3 (0, 0, 0);
		
		if (daily.Ticks < ticks) {
			isDaily = true;
			dailyText.enabled = false;
			dailyGetText.enabled = true;
		} else {
			isDaily = false;
			dailyText.enabled = true;
			dailyGetText.enabled = false;
			button2.GetComponent<Button>().interactable = false;
		}
		
		// info
		GameObject info3 = new GameObject ();
		info3.AddComponent<Text> ().font = Resources.Load<Font> (COMMON_FONT);		
		info3.GetComponent<Text> ().text = "Watch a Video ad\nand get free " + AD_REWARD + " CREDITS!";
		info3.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
		info3.GetComponent<Text> ().fontSize = 30;
		info3.GetComponent<Text> ().color = new Color (100 / 255.0f, 90 / 255.0f, 90 / 255.0f);
		info3.GetComponent<RectTransform> ().offsetMax = new Vector2 (200, 50);
		info3.GetComponent<RectTransform> ().offsetMin = new Vector2 (-200, -50);
		info3.transform.SetParent (popup.transform, false);
		info3.transform.localPosition = new Vector3 (0, -230, 0);
		
		// Ad button
		GameObject button3 = new GameObject ("RewardAds");
		// The name "RewardAds" is looked up by getAdReward and updateTimer.
		button3.AddComponent<Image> ().sprite = Resources.Load<Sprite>("Images/bt_green");
		button3.GetComponent<Image> ().SetNativeSize ();				
		button3.AddComponent<Button> ().image = button3.GetComponent<Image> ();
		button3.GetComponent<Button> ().onClick.AddListener (onRewardAds);
		button3.transform.localPosition = new Vector3 (0, -320, 0);
		button3.transform.SetParent (popup.transform, false);
		
		GameObject adTextObj = new GameObject ();
		adText = adTextObj.AddComponent<Text> ();
		adText.font = Resources.Load<Font> (COMMON_FONT);		
		// Substring(3, 5) keeps "mm:ss"; for example 00:04:30.2 becomes "04:30". The ad cooldown
		// is only five minutes, so hours are not needed.
		adText.text = "Next Ad in " + new TimeSpan (ad.Ticks - ticks).ToString ().Substring (3, 5);
		adText.alignment = TextAnchor.MiddleLeft;
		adText.color = new Color (100 / 255.0f, 90 / 255.0f, 90 / 255.0f);
		adText.fontSize = 35;
		adTextObj.GetComponent<RectTransform> ().offsetMax = new Vector2 (130, 50);
		adTextObj.GetComponent<RectTransform> ().offsetMin = new Vector2 (-130, -50);
		adTextObj.transform.SetParent (button3.transform, false);
		adTextObj.transform.localPosition = new Vector3 (0, 5, 0);
		
		Debug.Log ("ad: " + new TimeSpan (ad.Ticks - ticks).ToString());
		
		GameObject adWatchTextObj = new GameObject ();
		adWatchText = adWatchTextObj.AddComponent<Text> ();
		adWatchText.font = Resources.Load<Font> (COMMON_FONT);		
		adWatchText.text = "WATCH AD & GET " + AD_REWARD;
		adWatchText.alignment = TextAnchor.MiddleCenter;
		adWatchText.color = Color.white;
		adWatchText.fontSize = 35;
		adWatchTextObj.AddComponent<Outline> ().effectColor = Color.black;
		adWatchTextObj.GetComponent<RectTransform> ().offsetMax = new Vector2 (200, 50);
		adWatchTextObj.GetComponent<RectTransform> ().offsetMin = new Vector2 (-200, -50);
		adWatchTextObj.transform.SetParent (button3.transform, false);
		adWatchTextObj.transform.localPosition = new Vector3 (0, 0, 0);
		
		// Unlike the other two buttons, this one sets interactable in both branches.
		if (ad.Ticks < ticks) {
			isAdTimed = true;
			adText.enabled = false;
			adWatchText.enabled = true;
			button3.GetComponent<Button>().interactable = true;
		} else {
			isAdTimed = false;
			adText.enabled = true;
			adWatchText.enabled = false;
			button3.GetComponent<Button>().interactable = false;
		}
		
		// Parked one world width to the left until onFreeCredits moves it to zero.
		freeView.transform.localPosition = new Vector3 (-W_WIDTH, 0);
		isFreeView = false;
	}

	// info view
	void initInfoView(){
		// bg
		GameObject bg = new GameObject ();
		// Builds the settings popup with buttons for achievements, leaderboard, review and more
		// games plus a second sound toggle, all on the same dim full-screen layer as the free
		// view.
		bg.AddComponent<Image> ().canvasRenderer.SetColor (new Color (0, 0, 0, 0.5f));
		RectTransform rt = bg.GetComponent<RectTransform> ();
		rt.offsetMin = new Vector2 (- W_WIDTH / 2, - W_HEIGHT / 2);
		rt.offsetMax = new Vector2 (W_WIDTH / 2, W_HEIGHT / 2);
		bg.transform.SetParent (infoView.transform, false);
		bg.transform.localPosition = new Vector3 (0, 0, 0);
		
		// image
		GameObject image = new GameObject ();
		image.AddComponent<Image> ().sprite = Resources.Load<Sprite>("Images/popup_empty");
		image.GetComponent<Image> ().SetNativeSize ();
		image.transform.SetParent (bg.transform, false);
		image.transform.localPosition = Vector3.zero;
		
		// close button
		GameObject close_button = new GameObject ();
		close_button.AddComponent<Image> ().sprite = Resources.Load<Sprite>("Images/bt_close");
		close_button.GetComponent<Image> ().SetNativeSize ();
		close_button.AddComponent<Button> ().image = close_button.GetComponent<Image> ();
		close_button.GetComponent<Button> ().onClick.AddListener (closeSetting);
		close_button.transform.SetParent (bg.transform, false);
		// The close button sits exactly on the popup's top-right corner.
		close_button.transform.localPosition = new Vector3 (image.GetComponent<RectTransform> ().rect.size.x / 2, image.GetComponent<RectTransform> ().rect.size.y / 2);
		
		GameObject txt_achievement = new GameObject ();
		txt_achievement.AddComponent<Text> ().font = Resources.Load<Font> (COMMON_FONT);		
		txt_achievement.GetComponent<Text> ().text = "Check your Achievements!";
		txt_achievement.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
		txt_achievement.GetComponent<Text> ().fontSize = 30;
		txt_achievement.GetComponent<Text> ().color = new Color (100 / 255.0f, 90 / 255.0f, 90 / 255.0f);
		txt_achievement.GetComponent<RectTransform> ().offsetMax = new Vector2 (250, 50);
		txt_achievement.GetComponent<RectTransform> ().offsetMin = new Vector2 (-250, -50);
		txt_achievement.transform.SetParent (image.transform, false);
		txt_achievement.transform.localPosition = new Vector3 (0, 275, 0);
		
		
		GameObject btn_achievement = new GameObject ();
		btn_achievement.AddComponent<Image> ().sprite = Resources.Load<Sprite>("Images/bt_blue");
		btn_achievement.GetComponent<Image> ().SetNativeSize ();				
		btn_achievement.AddComponent<Button> ().image = btn_achievement.GetComponent<Image> ();
		btn_achievement.GetComponent<Button> ().onClick.AddListener (onAchievement);
		btn_achievement.transform.localPosition = new Vector3 (0, 210, 0);
		btn_achievement.transform.SetParent (image.transform, false);
	
		GameObject txt_achievement_r = new GameObject ();
		txt_achievement_r.AddComponent<Text> ().font = Resources.Load<Font> (COMMON_FONT);		
		txt_achievement_r.GetComponent<Text> ().text = "Achievements";
		txt_achievement_r.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
		txt_achievement_r.GetComponent<Text> ().color = Color.white;
		txt_achievement_r.GetComponent<Text> ().fontSize = 35;
		txt_achievement_r.AddComponent<Outline> ().effectColor = Color.black;
		txt_achievement_r.GetComponent<RectTransform> ().offsetMax = new Vector2 (200, 50);
		txt_achievement_r.GetComponent<RectTransform> ().offsetMin = new Vector2 (-200, -50);
		txt_achievement_r.transform.SetParent (btn_achievement.transform, false);
		txt_achievement_r.transform.localPosition = new Vector3 (0, 0, 0);
		
		
		GameObject txt_leader = new GameObject ();
		txt_leader.AddComponent<Text> ().font = Resources.Load<Font> (COMMON_FONT);		
		txt_leader.GetComponent<Text> ().text = "Check your Total Wins and Rank!";
		txt_leader.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
		txt_leader.GetComponent<Text> ().fontSize = 30;
		txt_leader.GetComponent<Text> ().color = new Color (100 / 255.0f, 90 / 255.0f, 90 / 255.0f);
		txt_leader.GetComponent<RectTransform> ().offsetMax = new Vector2 (250, 50);
		txt_leader.GetComponent<RectTransform> ().offsetMin = new Vector2 (-250, -50);
		txt_leader.transform.SetParent (image.transform, false);
		txt_leader.transform.localPosition = new Vector3 (0, 115, 0);
		
		
		GameObject btn_leader = new GameObject ();
		btn_leader.AddComponent<Image> ().sprite = Resources.Load<Sprite>("Images/bt_blue");
		btn_leader.GetComponent<Image> ().SetNativeSize ();				
		btn_leader.AddComponent<Button> ().image = btn_leader.GetComponent<Image> ();
		btn_leader.GetComponent<Button> ().onClick.AddListener (onLeaderBoard);
		btn_leader.transform.localPosition = new Vector3 (0, 50, 0);
		btn_leader.transform.SetParent (image.transform, false);

		GameObject txt_leader_r = new GameObject ();
		txt_leader_r.AddComponent<Text> ().font = Resources.Load<Font> (COMMON_FONT);		
		txt_leader_r.GetComponent<Text> ().text = "Leaderboard";
		txt_leader_r.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
		txt_leader_r.GetComponent<Text> ().color = Color.white;
		txt_leader_r.GetComponent<Text> ().fontSize = 35;
		txt_leader_r.AddComponent<Outline> ().effectColor = Color.black;
		txt_leader_r.GetComponent<RectTransform> ().offsetMax = new Vector2 (200, 50);
		txt_leader_r.GetComponent<RectTransform> ().offsetMin = new Vector2 (-200, -50);
		txt_leader_r.transform.SetParent (btn_leader.transform, false);
		txt_leader_r.transform.localPosition = new Vector3 (0, 0, 0);
		
		GameObject txt_review = new GameObject ();
		txt_review.AddComponent<Text> ().font = Resources.Load<Font> (COMMON_FONT);		
		txt_review.GetComponent<Text> ().text = "Are you enjoying 'Double 345'? Please rate and review 'Double 345'!";
		txt_review.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
		txt_review.GetComponent<Text> ().fontSize = 30;
		txt_review.GetComponent<Text> ().color = new Color (100 / 255.0f, 90 / 255.0f, 90 / 255.0f);
		txt_review.GetComponent<RectTransform> ().offsetMax = new Vector2 (250, 100);
		txt_review.GetComponent<RectTransform> ().offsetMin = new Vector2 (-250, -100);
		txt_review.transform.SetParent (image.transform, false);
		txt_review.transform.localPosition = new Vector3 (0, -80, 0);
		
		
		for (int i = 0; i < 5; i++) {
			GameObject star = new GameObject ();
			star.AddComponent<Image> ().sprite = Resources.Load<Sprite>("Images/star");
			star.GetComponent<Image> ().SetNativeSize ();
			// Five stars at x = (2 - i) * 50, which gives 100, 50, 0, -50 and -100; SetParent with
			// worldPositionStays false keeps that local position.
			star.transform.localPosition = new Vector3 ((2 - i) * 50, -160, 0);
			star.transform.SetParent (image.transform, false);
		}
		
		
		GameObject btn_review = new GameObject ();
		btn_review.AddComponent<Image> ().sprite = Resources.Load<Sprite>("Images/bt_green");
		btn_review.GetComponent<Image> ().SetNativeSize ();				
		btn_review.AddComponent<Button> ().image = btn_review.GetComponent<Image> ();
		btn_review.GetComponent<Button> ().onClick.AddListener (onReview);
		btn_review.transform.localPosition = new Vector3 (0, -230, 0);
		btn_review.transform.SetParent (image.transform, false);

		GameObject txt_review_r = new GameObject ();
		txt_review_r.AddComponent<Text> ().font = Resources.Load<Font> (COMMON_FONT);		
		txt_review_r.GetComponent<Text> ().text = "Write Review";
		txt_review_r.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
		txt_review_r.GetComponent<Text> ().color = Color.white;
		txt_review_r.GetComponent<Text> ().fontSize = 35;
		txt_review_r.AddComponent<Outline> ().effectColor = Color.black;
		txt_review_r.GetComponent<RectTransform> ().offsetMax = new Vector2 (200, 50);
		txt_review_r.GetComponent<RectTransform> ().offsetMin = new Vector2 (-200, -50);
		txt_review_r.transform.SetParent (btn_review.transform, false);
		txt_review_r.transform.localPosition = new Vector3 (0, 0, 0);
		
		GameObject btn_company = new GameObject ();
		btn_company.AddComponent<Image> ().sprite = Resources.Load<Sprite>("Images/bt_blue");
		btn_company.GetComponent<Image> ().SetNativeSize ();				
		btn_company.AddComponent<Button> ().image = btn_company.GetComponent<Image> ();
		btn_company.GetComponent<Button> ().onClick.AddListener (onCompany);
		btn_company.transform.localPosition = new Vector3 (0, -330, 0);
		btn_company.transform.SetParent (image.transform, false);

		GameObject txt_company_r = new GameObject ();
		txt_company_r.AddComponent<Text> ().font = Resources.Load<Font> (COMMON_FONT);		
		txt_company_r.GetComponent<Text> ().text = "More Games";
		txt_company_r.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
		txt_company_r.GetComponent<Text> ().color = Color.white;
		txt_company_r.GetComponent<Text> ().fontSize = 35;
		txt_company_r.AddComponent<Outline> ().effectColor = Color.black;
		txt_company_r.GetComponent<RectTransform> ().offsetMax = new Vector2 (200, 50);
		txt_company_r.GetComponent<RectTransform> ().offsetMin = new Vector2 (-200, -50);
		txt_company_r.transform.SetParent (btn_company.transform, false);
		txt_company_r.transform.localPosition = new Vector3 (0, 0, 0);
		
		// sound button
		GameObject sound = new GameObject ("soundButton_inner");
		// The name "soundButton_inner" lets onChangeSoundSetting find and swap this sprite;
		// isSound is already loaded by Start, so the starting icon matches the saved setting.
		sound.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/Main/bt_sound_" + (isSound ? "on" : "off"));
		sound.GetComponent<Image> ().SetNativeSize ();
		sound.AddComponent<Button> ().image = sound.GetComponent<Image> ();
		sound.GetComponent<Button> ().onClick.AddListener (onChangeSoundSetting);
		sound.transform.SetParent (bg.transform, false);
		// Mirrors the close button onto the top-left corner of the popup.
		sound.transform.localPosition = new Vector3 (- image.GetComponent<RectTransform> ().rect.size.x / 2, image.GetComponent<RectTransform> ().rect.size.y / 2);
		
		// Parked one world width to the right until onSetting moves it to zero.
		infoView.transform.localPosition = new Vector3 (W_WIDTH, 0);
		isInfoView = false;	 
	}

	// game view
	void initGameView() {
		
		// bg
		GameObject bg = new GameObject ();
		// A fully transparent full-screen root; the rest of the game art is parented to bg_image,
		// so its coordinates are measured from the center of the background.
		bg.AddComponent<Image> ().canvasRenderer.SetColor (new Color (0, 0, 0, 0));
		RectTransform rt = bg.GetComponent<RectTransform> ();
		rt.offsetMin = new Vector2 (- W_WIDTH / 2, - W_HEIGHT / 2);
		rt.offsetMax = new Vector2 (W_WIDTH / 2, W_HEIGHT / 2);
		bg.transform.SetParent (gameView.transform, false);
		bg.transform.localPosition = new Vector3 (0, 0, 0);
		
		// background image
		GameObject bg_image = new GameObject ();
		bg_image.AddComponent<Image> ().sprite = Resources.Load<Sprite>("Images/bg");
		bg_image.GetComponent<Image> ().SetNativeSize ();
		bg_image.transform.SetParent (bg.transform, false);
		bg_image.transform.localPosition = new Vector3 (0, 0, 0);
		
		// setting button
		GameObject setting = new GameObject ();
		Button btn_setting = setting.AddComponent<Button> ();
		Image img_setting = setting.AddComponent<Image> ();
		img_setting.sprite = Resources.Load<Sprite> ("Images/bt_setting"); 
		img_setting.GetComponent<Image> ().SetNativeSize ();
		btn_setting.image = img_setting;
		// The settings button sits 35 units in from the top and right edges, and the sound button
		// below uses 105 so the two sit side by side.
		setting.transform.localPosition = new Vector3 (W_WIDTH / 2 - 35, W_HEIGHT / 2 - 35, 0);
		setting.transform.SetParent (bg_image.transform, false);
		btn_setting.onClick.AddListener (onSetting);
		
		// sound button
		GameObject sound = new GameObject ("soundButton");
		// The name "soundButton" is looked up by onChangeSoundSetting together with the
		// settings-view copy.
		Button btn_sound = sound.AddComponent<Button> ();
		Image img_sound = sound.AddComponent<Image> ();
		img_sound.sprite = Resources.Load<Sprite> ("Images/Main/bt_sound_" + (isSound ? "on" : "off")); 
		img_sound.GetComponent<Image> ().SetNativeSize ();
		btn_sound.image = img_sound;
		sound.transform.localPosition = new Vector3 (W_WIDTH / 2 - 105, W_HEIGHT / 2 - 35, 0);
		sound.transform.SetParent (bg_image.transform, false);
		btn_sound.onClick.AddListener (onChangeSoundSetting);
		
		for (int i = 0; i < REEL_COUNT; i++) {
			
			GameObject mask = new GameObject ("Panel");
			// The Mask clips each strip to its window art; the windows sit at x = 15 + (i - 1) *
			// 190, that is -175, 15 and 205, at y -128.
			mask.AddComponent<Mask> ().showMaskGraphic = true;
			mask.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/reel");
			mask.GetComponent<Image> ().SetNativeSize ();
			mask.transform.SetParent (bg_image.transform, false);
			mask.transform.localPosition = new Vector3 (15 + (i - 1) * 190, -128, 0);
			
			GameObject reel_obj = new GameObject ("Reel_" + i);
			// Each Reel gets its tag, its strip and the restored stop. Its object name "Reel_i" is
			// how spinReels, onReelBroke, adjustReel and runLineEffect reach it.
			reel_obj.AddComponent<Reel> ().initReel (i, reel [i], reel_index [i]);
			reel_obj.AddComponent<RectTransform> ().offsetMax = new Vector2 (100, 100);
			reel_obj.GetComponent<RectTransform> ().offsetMin = new Vector2 (-100, -100);
			reel_obj.transform.SetParent (mask.transform, false);
			reel_obj.transform.localPosition = new Vector3 (0, 0, 0);
		}
		
		for (int i = 0; i < REEL_COUNT; i++) {
			
			GameObject cover_obj = new GameObject ("ReelCover_" + i);
			// Covers are created after all masks, so they draw over the reels; stopSpin finds them
			// by the name "ReelCover_i".
			cover_obj.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/reel_cover");
			cover_obj.GetComponent<Image> ().SetNativeSize ();
			cover_obj.AddComponent<Effect> ();
			cover_obj.transform.SetParent (bg_image.transform, false);
			cover_obj.transform.localPosition = new Vector3 (15 + (i - 1) * 190, -128, 0);

		}
		
		// Line images are added in payline order (sprite line_1 for paylines[0], and so on), which
		// is the index order the highlight code relies on.
		paylineImages.Clear ();
		
		for (int i = 0; i < PAYLINES; i++) {
			
			GameObject line_obj = new GameObject ();
			line_obj.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/line_" + (i + 1));
			line_obj.GetComponent<Image> ().SetNativeSize ();	
			// An alpha of 0.3 is the resting look; highlightLine and runLineEffect raise it to 1
			// and always drop it back to 0.3.
			line_obj.GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
			line_obj.transform.SetParent (bg_image.transform, false);
			line_obj.transform.localPosition = new Vector3 (5, -128, 0);
			
			paylineImages.Add (line_obj);
		}
		
		GameObject line_bg = new GameObject ();
		line_bg.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/number_bg_ss");
		line_bg.GetComponent<Image> ().SetNativeSize ();
		line_bg.transform.SetParent (bg_image.transform, false);
		line_bg.transform.localPosition = new Vector3 (122, -320, 0);
		
		GameObject lineNumberTitle = new GameObject ();
		lineNumberTitle.AddComponent<Text> ().font = Resources.Load<Font> (NUMBER_FONT);		
		// A half-alpha "8" in the digital font sits at the same spot as the live line count and is
		// created first, so it draws underneath it.
		lineNumberTitle.GetComponent<Text> ().text = "8";
		lineNumberTitle.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
		lineNumberTitle.GetComponent<Text> ().color = new Color (100 / 255.0f, 90 / 255.0f, 90 / 255.0f, 0.5f);
		lineNumberTitle.GetComponent<Text> ().fontSize = 45;
		lineNumberTitle.GetComponent<RectTransform> ().offsetMax = new Vector2 (40, 50);
		lineNumberTitle.GetComponent<RectTransform> ().offsetMin = new Vector2 (-40, -50);
		lineNumberTitle.transform.SetParent (line_bg.transform, false);
		lineNumberTitle.transform.localPosition = new Vector3 (0, 5, 0);
		
		// Initial numbers of lines
		
		lineNumber = new GameObject ();
		lineNumber.AddComponent<Text> ().font = Resources.Load<Font> (NUMBER_FONT);		
		// The count shown is line itself; onLineOne rewrites this text.
		lineNumber.GetComponent<Text> ().text = string.Empty + line;
		lineNumber.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
		lineNumber.GetComponent<Text> ().color = Color.red;
		lineNumber.GetComponent<Text> ().fontSize = 45;
		lineNumber.AddComponent<Outline> ().effectColor = new Color (150 / 255.0f, 0 / 255.0f, 0 / 255.0f);
		lineNumber.GetComponent<RectTransform> ().offsetMax = new Vector2 (100, 50);
		lineNumber.GetComponent<RectTransform> ().offsetMin = new Vector2 (-100, -50);
		lineNumber.transform.SetParent (line_bg.transform, false);
		lineNumber.transform.localPosition = new Vector3 (0, 5, 0);
		
		GameObject lineTitle = new GameObject ();
		lineTitle.AddComponent<Text> ().font = Resources.Load<Font> (COMMON_FONT);		
		lineTitle.GetComponent<Text> ().text = "LINE";
		lineTitle.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
		lineTitle.GetComponent<Text> ().fontSize = 25;
		lineTitle.GetComponent<RectTransform> ().offsetMax = new Vector2 (150, 50);
		lineTitle.GetComponent<RectTransform> ().offsetMin = new Vector2 (-150, -50);
		lineTitle.transform.SetParent (line_bg.transform, false);
		lineTitle.transform.localPosition = new Vector3 (0, 40, 0);
		
		GameObject bet_bg = new GameObject ();
		bet_bg.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/number_bg_ss");
		bet_bg.GetComponent<Image> ().SetNativeSize ();
		bet_bg.transform.SetParent (bg_image.transform, false);
		bet_bg.transform.localPosition = new Vector3 (200, -320, 0);
		
		GameObject betNumberTitle = new GameObject ();
		betNumberTitle.AddComponent<Text> ().font = Resources.Load<Font> (NUMBER_FONT);		
		betNumberTitle.GetComponent<Text> ().text = "88";
		betNumberTitle.GetComponent<Text> ().alignment = TextAnchor.MiddleRight;
		betNumberTitle.GetComponent<Text> ().color = new Color (100 / 255.0f, 90 / 255.0f, 90 / 255.0f, 0.5f);
		betNumberTitle.GetComponent<Text> ().fontSize = 45;
		betNumberTitle.GetComponent<RectTransform> ().offsetMax = new Vector2 (20, 50);
		betNumberTitle.GetComponent<RectTransform> ().offsetMin = new Vector2 (-20, -50);
		betNumberTitle.transform.SetParent (bet_bg.transform, false);
		betNumberTitle.transform.localPosition = new Vector3 (0, 5, 0);
		
		betNumber = new GameObject ();
		betNumber.AddComponent<Text> ().font = Resources.Load<Font> (NUMBER_FONT);		
		betNumber.GetComponent<Text> ().text = string.Empty + bet;
		betNumber.GetComponent<Text> ().alignment = TextAnchor.MiddleRight;
		betNumber.GetComponent<Text> ().color = Color.red;
		betNumber.GetComponent<Text> ().fontSize = 45;
		betNumber.AddComponent<Outline> ().effectColor = new Color (150 / 255.0f, 0 / 255.0f, 0 / 255.0f);
		betNumber.GetComponent<RectTransform> ().offsetMax = new Vector2 (20, 50);
		betNumber.GetComponent<RectTransform> ().offsetMin = new Vector2 (-20, -50);
		betNumber.transform.SetParent (bet_bg.transform, false);
		betNumber.transform.localPosition = new Vector3 (0, 5, 0);
		
		GameObject betTitle = new GameObject ();
		betTitle.AddComponent<Text> ().font = Resources.Load<Font> (COMMON_FONT);		
		betTitle.GetComponent<Text> ().text = "BET";
		betTitle.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
		betTitle.GetComponent<Text> ().fontSize = 25;
		betTitle.GetComponent<RectTransform> ().offsetMax = new Vector2 (150, 50);
		betTitle.GetComponent<RectTransform> ().offsetMin = new Vector2 (-150, -50);
		betTitle.transform.SetParent (bet_bg.transform, false);
		betTitle.transform.localPosition = new Vector3 (0, 40, 0);
		
		
		GameObject total = new GameObject ();
		total.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/number_bg_ss");
		total.GetComponent<Image> ().SetNativeSize ();
		total.GetComponent<Image> ().color = new Color (255 / 255.0f, 255 / 255.0f, 0 / 255.0f, 1);
		total.transform.SetParent (bg_image.transform, false);
		total.transform.localPosition = new Vector3 (275, -320, 0);
		
		GameObject totalNumberTitle = new GameObject ();
		totalNumberTitle.AddComponent<Text> ().font = Resources.Load<Font> (NUMBER_FONT);		
		totalNumberTitle.GetComponent<Text> ().text = "88";
		totalNumberTitle.GetComponent<Text> ().alignment = TextAnchor.MiddleRight;
		totalNumberTitle.GetComponent<Text> ().color = new Color (100 / 255.0f, 90 / 255.0f, 90 / 255.0f, 0.5f);
		totalNumberTitle.GetComponent<Text> ().fontSize = 45;
		totalNumberTitle.GetComponent<RectTransform> ().offsetMax = new Vector2 (20, 50);
		totalNumberTitle.GetComponent<RectTransform> ().offsetMin = new Vector2 (-20, -50);
		totalNumberTitle.transform.SetParent (total.transform, false);
		totalNumberTitle.transform.localPosition = new Vector3 (0, 5, 0);
		
		// Initial Total Credits
		totalNumber = new GameObject ();
		totalNumber.AddComponent<Text> ().font = Resources.Load<Font> (NUMBER_FONT);		
		// Shows the stake bet * line; onBetOne, onLineOne and onMaxBet all rewrite this text
		// whenever either factor changes.
		totalNumber.GetComponent<Text> ().text = string.Empty + line * bet;
		totalNumber.GetComponent<Text> ().alignment = TextAnchor.MiddleRight;
		totalNumber.GetComponent<Text> ().color = Color.red;
		totalNumber.GetComponent<Text> ().fontSize = 45;
		totalNumber.AddComponent<Outline> ().effectColor = new Color (150 / 255.0f, 0 / 255.0f, 0 / 255.0f);
		totalNumber.GetComponent<RectTransform> ().offsetMax = new Vector2 (20, 50);
		totalNumber.GetComponent<RectTransform> ().offsetMin = new Vector2 (-20, -50);
		totalNumber.transform.SetParent (total.transform, false);
		totalNumber.transform.localPosition = new Vector3 (0, 5, 0);
		
		GameObject totalTitle = new GameObject ();
		totalTitle.AddComponent<Text> ().font = Resources.Load<Font> (COMMON_FONT);		
		totalTitle.GetComponent<Text> ().text = "TOTAL";
		totalTitle.GetComponent<Text> ().color = new Color (255 / 255.0f, 255 / 255.0f, 0 / 255.0f, 1);
		totalTitle.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
		totalTitle.GetComponent<Text> ().fontSize = 25;
		totalTitle.GetComponent<RectTransform> ().offsetMax = new Vector2 (150, 50);
		totalTitle.GetComponent<RectTransform> ().offsetMin = new Vector2 (-150, -50);
		totalTitle.transform.SetParent (total.transform, false);
		totalTitle.transform.localPosition = new Vector3 (0, 40, 0);
		
		GameObject win_bg = new GameObject ();
		win_bg.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/number_bg_m");
		win_bg.GetComponent<Image> ().SetNativeSize ();
		win_bg.GetComponent<Image> ().color = new Color (255 / 255.0f, 255 / 255.0f, 0 / 255.0f, 1);
		win_bg.transform.SetParent (bg_image.transform, false);
		win_bg.transform.localPosition = new Vector3 (5, -320, 0);
		
		Debug.Log ("Win: " + win);
		
		GameObject winNumberTitle = new GameObject ();
		winNumberTitle.AddComponent<Text> ().font = Resources.Load<Font> (NUMBER_FONT);		
		winNumberTitle.GetComponent<Text> ().text = "88,888";
		winNumberTitle.GetComponent<Text> ().alignment = TextAnchor.MiddleRight;
		winNumberTitle.GetComponent<Text> ().color = new Color (100 / 255.0f, 90 / 255.0f, 90 / 255.0f, 0.5f);
		winNumberTitle.GetComponent<Text> ().fontSize = 45;
		winNumberTitle.GetComponent<RectTransform> ().offsetMax = new Vector2 (55, 50);
		winNumberTitle.GetComponent<RectTransform> ().offsetMin = new Vector2 (-55, -50);
		winNumberTitle.transform.SetParent (win_bg.transform, false);
		winNumberTitle.transform.localPosition = new Vector3 (0, 5, 0);
		
		// Initial winning
		winNumber = new GameObject ();
		winNumber.AddComponent<Text> ().font = Resources.Load<Font> (NUMBER_FONT);		
		// "{0:#,###0}" groups thousands and still prints a zero as "0"; for example 12345 becomes
		// "12,345".
		winNumber.GetComponent<Text> ().text = string.Empty + string.Format ("{0:#,###0}", win);
		winNumber.GetComponent<Text> ().alignment = TextAnchor.MiddleRight;
		winNumber.GetComponent<Text> ().color = Color.red;
		winNumber.GetComponent<Text> ().fontSize = 45;
		winNumber.AddComponent<Outline> ().effectColor = new Color (150 / 255.0f, 0 / 255.0f, 0 / 255.0f);
		winNumber.GetComponent<RectTransform> ().offsetMax = new Vector2 (55, 50);
		winNumber.GetComponent<RectTransform> ().offsetMin = new Vector2 (-55, -50);
		winNumber.transform.SetParent (win_bg.transform, false);
		winNumber.transform.localPosition = new Vector3 (0, 5, 0);
		
		GameObject winTitle = new GameObject ();
		winTitle.AddComponent<Text> ().font = Resources.Load<Font> (COMMON_FONT);		
		winTitle.GetComponent<Text> ().text = "WINNINGS";
		winTitle.GetComponent<Text> ().color = new Color (255 / 255.0f, 255 / 255.0f, 0 / 255.0f, 1);
		winTitle.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
		winTitle.GetComponent<Text> ().fontSize = 25;
		winTitle.GetComponent<RectTransform> ().offsetMax = new Vector2 (100, 50);
		winTitle.GetComponent<RectTransform> ().offsetMin = new Vector2 (-100, -50);
		winTitle.transform.SetParent (win_bg.transform, false);
		winTitle.transform.localPosition = new Vector3 (0, 40, 0);
		
		// total credits
		GameObject credit_bg = new GameObject ();
		credit_bg.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/number_bg_l");
		credit_bg.GetComponent<Image> ().SetNativeSize ();
		credit_bg.GetComponent<Image> ().color = new Color (255 / 255.0f, 255 / 255.0f, 0 / 255.0f, 1);
		credit_bg.transform.SetParent (bg_image.transform, false);
		credit_bg.transform.localPosition = new Vector3 (-190, -320, 0);
		
		Debug.Log ("Credit: " + credit);
		
		GameObject creditNumberTitle = new GameObject ();
		creditNumberTitle.AddComponent<Text> ().font = Resources.Load<Font> (NUMBER_FONT);		
		// A dim backdrop laid out like the largest value the counter box is drawn for, under the
		// live credit number.
		creditNumberTitle.GetComponent<Text> ().text = "888,888,888";
		creditNumberTitle.GetComponent<Text> ().alignment = TextAnchor.MiddleRight;
		creditNumberTitle.GetComponent<Text> ().color = new Color (100 / 255.0f, 90 / 255.0f, 90 / 255.0f, 0.5f);
		creditNumberTitle.GetComponent<Text> ().fontSize = 45;
		creditNumberTitle.GetComponent<RectTransform> ().offsetMax = new Vector2 (100, 50);
		creditNumberTitle.GetComponent<RectTransform> ().offsetMin = new Vector2 (-100, -50);
		creditNumberTitle.transform.SetParent (credit_bg.transform, false);
		creditNumberTitle.transform.localPosition = new Vector3 (0, 5, 0);
		
		// Initial Credits
		creditNumber = new GameObject ();
		creditNumber.AddComponent<Text> ().font = Resources.Load<Font> (NUMBER_FONT);		
		creditNumber.GetComponent<Text> ().text = string.Empty;
		creditNumber.GetComponent<Text> ().alignment = TextAnchor.MiddleRight;
		creditNumber.GetComponent<Text> ().color = Color.red;
		creditNumber.GetComponent<Text> ().fontSize = 45;
		// The main balance counter; updateResult calls SetNumberWithAnimation on it, and
		// onNumberAnimationEnded is the hook that releases the spin lock.
		creditNumber.AddComponent<Number> ().SetNumber (credit);
		creditNumber.GetComponent<Number> ().SetAudio (audioSource, creditSound);
		creditNumber.AddComponent<Outline> ().effectColor = new Color (150 / 255.0f, 0 / 255.0f, 0 / 255.0f);
		creditNumber.GetComponent<RectTransform> ().offsetMax = new Vector2 (100, 50);
		creditNumber.GetComponent<RectTransform> ().offsetMin = new Vector2 (-100, -50);
		creditNumber.transform.SetParent (credit_bg.transform, false);
		creditNumber.transform.localPosition = new Vector3 (0, 5, 0);
		
		GameObject creditTitle = new GameObject ();
		creditTitle.AddComponent<Text> ().font = Resources.Load<Font> (COMMON_FONT);		
		creditTitle.GetComponent<Text> ().text = "CREDITS";
		creditTitle.GetComponent<Text> ().color = new Color (255 / 255.0f, 255 / 255.0f, 0 / 255.0f, 1);
		creditTitle.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
		creditTitle.GetComponent<Text> ().fontSize = 25;
		creditTitle.GetComponent<RectTransform> ().offsetMax = new Vector2 (100, 50);
		creditTitle.GetComponent<RectTransform> ().offsetMin = new Vector2 (-100, -50);
		creditTitle.transform.SetParent (credit_bg.transform, false);
		creditTitle.transform.localPosition = new Vector3 (0, 40, 0);
		
		// SPIN button
		GameObject button_spin = new GameObject ();
		Button btn_spin = button_spin.AddComponent<Button> ();
		Image img_spin = button_spin.AddComponent<Image> ();
		img_spin.sprite = Resources.Load<Sprite> ("Images/bt_spin"); 
		img_spin.GetComponent<Image> ().SetNativeSize ();
		btn_spin.image = img_spin;
		// SpriteSwap shows the "_on" sprite while the button is held; the same pattern repeats for
		// each control below.
		btn_spin.transition = Selectable.Transition.SpriteSwap;
		SpriteState ss_spin = new SpriteState ();
		ss_spin.pressedSprite = Resources.Load<Sprite> ("Images/bt_spin_on");
		btn_spin.spriteState = ss_spin;
		button_spin.transform.localPosition = new Vector3 (220, -400, 0);
		button_spin.transform.SetParent (bg_image.transform, false);
		btn_spin.onClick.AddListener (startSpin);
		
		// BET ONE button
		GameObject button_bet = new GameObject ();
		Button btn_bet = button_bet.AddComponent<Button> ();
		Image img_bet = button_bet.AddComponent<Image> ();
		img_bet.sprite = Resources.Load<Sprite> ("Images/bt_bet"); 
		img_bet.GetComponent<Image> ().SetNativeSize ();
		btn_bet.image = img_bet;
		btn_bet.transition = Selectable.Transition.SpriteSwap;
		SpriteState ss_bet = new SpriteState ();
		ss_bet.pressedSprite = Resources.Load<Sprite> ("Images/bt_bet_on");
		btn_bet.spriteState = ss_bet;
		button_bet.transform.localPosition = new Vector3 (100, -400, 0);
		button_bet.transform.SetParent (bg_image.transform, false);
		btn_bet.onClick.AddListener (onBetOne);
		
		// LINE ONE button
		GameObject button_line = new GameObject ();
		Button btn_line = button_line.AddComponent<Button> ();
		Image img_line = button_line.AddComponent<Image> ();
		img_line.sprite = Resources.Load<Sprite> ("Images/bt_line"); 
		img_line.GetComponent<Image> ().SetNativeSize ();
		btn_line.image = img_line;
		btn_line.transition = Selectable.Transition.SpriteSwap;
		SpriteState ss_line = new SpriteState ();
		ss_line.pressedSprite = Resources.Load<Sprite> ("Images/bt_line_on");
		btn_line.spriteState = ss_line;
		button_line.transform.localPosition = new Vector3 (-10, -400, 0);
		button_line.transform.SetParent (bg_image.transform, false);
		btn_line.onClick.AddListener (onLineOne);
		
		// MAX BET button
		GameObject button_maxbet = new GameObject ();
		Button btn_maxbet = button_maxbet.AddComponent<Button> ();
		Image img_maxbet = button_maxbet.AddComponent<Image> ();
		img_maxbet.sprite = Resources.Load<Sprite> ("Images/bt_maxbet"); 
		img_maxbet.GetComponent<Image> ().SetNativeSize ();
		btn_maxbet.image = img_maxbet;
		btn_maxbet.transition = Selectable.Transition.SpriteSwap;
		SpriteState ss_maxbet = new SpriteState ();
		ss_maxbet.pressedSprite = Resources.Load<Sprite> ("Images/bt_maxbet_on");
		btn_maxbet.spriteState = ss_maxbet;
		button_maxbet.transform.localPosition = new Vector3 (45, -500, 0);
		button_maxbet.transform.SetParent (bg_image.transform, false);
		// MAX BET sets the bet and spins in one press.
		btn_maxbet.onClick.AddListener (onMaxBet);
		
		// LEADER BOARD button
		GameObject button_leader = new GameObject ();
		Button btn_leader = button_leader.AddComponent<Button> ();
		Image img_leader = button_leader.AddComponent<Image> ();
		img_leader.sprite = Resources.Load<Sprite> ("Images/bt_leader"); 
		img_leader.GetComponent<Image> ().SetNativeSize ();
		btn_leader.image = img_leader;
		btn_leader.transition = Selectable.Transition.SpriteSwap;
		SpriteState ss_leader = new SpriteState ();
		ss_leader.pressedSprite = Resources.Load<Sprite> ("Images/bt_leader_on");
		btn_leader.spriteState = ss_leader;
		button_leader.transform.localPosition = new Vector3 (-120, -400, 0);
		button_leader.transform.SetParent (bg_image.transform, false);
		btn_leader.onClick.AddListener (onLeaderBoard);

		// FREE CREDIT button
		freeCredit = new GameObject ();
		Button btn_freecredit = freeCredit.AddComponent<Button> ();
		Image img_freecredit = freeCredit.AddComponent<Image> ();
		img_freecredit.sprite = Resources.Load<Sprite> ("Images/bt_free"); 
		img_freecredit.GetComponent<Image> ().SetNativeSize ();
		btn_freecredit.image = img_freecredit;
		btn_freecredit.transition = Selectable.Transition.SpriteSwap;
		SpriteState ss_freecredit = new SpriteState ();
		ss_freecredit.pressedSprite = Resources.Load<Sprite> ("Images/bt_free_on");
		btn_freecredit.spriteState = ss_freecredit;
		freeCredit.transform.localPosition = new Vector3 (-230, -400, 0);
		freeCredit.transform.SetParent (bg_image.transform, false);
		// The free-credit button blinks from the start; updateTimer resumes the blink when any
		// reward opens, and Update pauses it while none is ready.
		freeCredit.AddComponent<Blink> ();
		freeCredit.GetComponent<Blink>().startBlink("Images/bt_free_fire");
		btn_freecredit.onClick.AddListener (onFreeCredits);
	}

	/// <summary>
	/// Takes the stake, decides the whole outcome and starts the reels. The payout is computed by
	/// getWin before any reel moves, and the reels are only told where to stop.
	/// </summary>
	void startSpin() {
		
		if (isSpinning) {
			return;
		}
		playSound (buttonSound);
		
		// The stake is bet * line; for example credit 40 with bet 5 and 9 lines needs 45, so the
		// free popup opens instead and nothing else changes.
		if (credit < bet * line || credit <= 0) {
			
			// out of credit
			if (isFreeView == false) {
				onFreeCredits ();
			}
			
			return;
		}
		
		// start spin
		isSpinning = true;
		// The stake is taken at once and the counter set without animation; the payout is added
		// back in updateResult once the reels stop.
		credit -= bet * line;
		
		// updateResult increments the saved count after every spin, so this reads 0 only before
		// the very first spin ever.
		spin_count = SecurityPlayerPrefs.GetInt ("SpinCount", 0);
		
		win = 0;
		creditNumber.GetComponent<Number> ().SetNumber (credit);
		winNumber.GetComponent<Text>().text = string.Empty + string.Format ("{0:#,###0}", win);
		
		// determine if is lucky time?
		if (lucky_timer <= 0) {
			// A streak starts on the first spin, when the credit left after the stake is below bet
			// * 10, or by chance: 20 percent below 1000 credits within the first 50 spins, and
			// otherwise 0.5, 0.4 or 0.3 percent for under 1000, 1000 to 4999 and 5000 or more
			// credits.
			if (spin_count == 0 || (credit < bet * MAXBET) || (credit < 1000 && spin_count < 50 && UnityEngine.Random.Range (0, 100) < 20) || (credit < 1000 && UnityEngine.Random.Range (0, 1000) < 5) || (credit >= 1000 && credit < 5000 && UnityEngine.Random.Range (0, 1000) < 4) || (credit >= 5000 && UnityEngine.Random.Range (0, 1000) < 3)) {
				
				// The integer Range excludes its upper bound, so a streak lasts 5 to 8 spins.
				lucky_timer = UnityEngine.Random.Range (5, 9);
			}
		}
		
		// lucky is 10 normally and 30 during a streak; the spin that starts a streak already uses
		// it and counts it down.
		int lucky = 10;
		if (lucky_timer > 0) {
			lucky += 20;
			lucky_timer--;
		}
		
		Debug.Log ("Lucky: " + lucky);
		
		// set reel index
		reel_index [0] = UnityEngine.Random.Range (0, reel [0].Length);
		reel_index [1] = UnityEngine.Random.Range (0, reel [1].Length);
		reel_index [2] = UnityEngine.Random.Range (0, reel [2].Length);
		
		// set reel 0
		if (UnityEngine.Random.Range (0, 100) < lucky * 2) {
			// Reel 0 lands on any of the 38 stops with chance lucky * 2 percent (20, or 60 in a
			// streak). Otherwise Range(0, 35) gives 0 to 34 and values above 2 shift up by 3, so
			// the center falls on 0 to 2 or 6 to 37 and never on 3 to 5.
			reel_index [0] = UnityEngine.Random.Range (0, reel [0].Length);
		} else {
			reel_index [0] = UnityEngine.Random.Range (0, reel [0].Length - 3);
			if (reel_index [0] > 2) {
				reel_index [0] += 3;
			}
		}
		
		// set reel 1
		int number1 = UnityEngine.Random.Range (0, 100);
		// Reel 1 has three bands. Below lucky percent (10 or 30) it picks from stops 0 to 14, the
		// stretch of strip 1 that holds symbols 1, 2, 3 and 4. The next lucky percent picks any
		// stop, and the rest of the time uses the restricted draw below.
		if (number1 < lucky) {
			reel_index [1] = UnityEngine.Random.Range (0, 15);
		} else if (number1 < lucky * 2) {
			reel_index [1] = UnityEngine.Random.Range (0, reel [1].Length);
		} else {
			// Range(0, 32) gives 0 to 31. The first shift moves 4 to 31 up to 7 to 34, and the
			// second moves 10 to 34 up to 13 to 37. The result is 0 to 3, 7 to 9 or 13 to 37,
			// never the centers 4 to 6 and 10 to 12, which hold 2, 3, 4 and 3, 2, 1. For example,
			// a raw 7 becomes 10 and then 13.
			reel_index [1] = UnityEngine.Random.Range (0, reel [1].Length - 6);
			if (reel_index [1] > 3) {
				reel_index [1] += 3;
			}
			if (reel_index [1] > 9) {
				reel_index [1] += 3;
			}
		}
		
		// set reel 2
		if (UnityEngine.Random.Range (0, 100) < lucky * 2) {
			// Reel 2 uses the same draw as reel 0, and its excluded band 3 to 5 contains index 4,
			// the only symbol 4 on strip 2.
			reel_index [2] = UnityEngine.Random.Range (0, reel [2].Length);
		} else {
			reel_index [2] = UnityEngine.Random.Range (0, reel [2].Length - 3);
			if (reel_index [2] > 2) {
				reel_index [2] += 3;
			}
			// Seven times in ten this makes the gap between reel 2 and reel 0 odd: an even gap
			// gets +1 and an odd gap is left alone. Since both strips hold symbols only at even
			// stops, one of the two centers is then a blank. For example, r0 = 8 and r2 = 12 give
			// |5| % 2 = 1, so r2 becomes 13. Because 38 is even, the wrap keeps the parity.
			if (UnityEngine.Random.Range (0, 100) < 70) {
				reel_index [2] = (reel_index [2] + Mathf.Abs (reel_index [2] - reel_index [0] + 1) % 2) % reel [2].Length;
			}
		}
		
		
		Debug.Log ("reel_index: (" + reel_index [0] + "," + reel_index [1] + "," + reel_index [2] + ")");
		
		
		for (int i = 0; i < REEL_COUNT; i++) {
			
			// set reel items
			int prev = (reel_index [i] - 1 + reel [i].Length) % reel [i].Length;
			int next = (reel_index [i] + 1) % reel [i].Length;
			int zero = reel_index [i] % (reel [i].Length);
			
			Debug.Log ("zero: " + zero);
			
			// Row 0 is the stop before the center (wrapping, so center 0 gives row 0 = stop 37),
			// row 1 the center and row 2 the stop after; paylines address these rows.
			reel_item [i] = new int[3];
			reel_item [i] [0] = reel [i] [prev];
			reel_item [i] [1] = reel [i] [zero];
			reel_item [i] [2] = reel [i] [next];
		}
		
		// A fresh array leaves entries past the active line count null, which runLineEffect treats
		// as not winning.
		payline_win = new int[PAYLINES][];
		// getWin adds to win, which was zeroed above, so the total covers only this spin.
		getWin (reel_item, line, bet);
		
		// The reels now only animate toward the stops already chosen in reel_index.
		spinReels ();
	}
	
	/// <summary>
	/// Scores the first payline entries of the payline table and adds each line's pay to win. A
	/// line is paid by the first rule it matches, so rule order is part of the pay table. A 4 on
	/// reel 0 or reel 2 doubles the family payouts, and a middle 4, 3, 2 or 1 multiplies by 2, 3, 4
	/// or 5, which is 6 minus the symbol.
	/// </summary>
	void getWin(int[][] reel_item, int payline, int bet) {
		
		// Sized to the active line count, so stopSpin's minimum and the achievement loop in
		// updateResult see only lines that were played.
		win_type = new int[payline];
		for (int i = 0; i < payline; i++) {
			
			payline_win [i] = new int[3];
			
			int tmp_win = 0;
			
			// The three symbols the line crosses: on each reel, the row the payline names for that
			// reel.
			int[] item = new int[]{reel_item [0] [paylines [i] [0]], reel_item [1] [paylines [i] [1]], reel_item [2] [paylines [i] [2]]};

			// 4,1,4
			if (item [0] == 4 && item [1] == 1 && item [2] == 4) {
				
				// 4, 1, 4 pays 3000 * bet. On the last payline (index 8, rows 2, 1, 2) at a bet of
				// 10 it pays a flat 50000 instead of 30000.
				tmp_win = (i == 8 && bet == MAXBET) ? 50000 : (3000 * bet);

				win_type [i] = 1;

				payline_win [i] [0] = 1;
				payline_win [i] [1] = 1;
				payline_win [i] [2] = 1;

			} else if (item [0] == 4 && (item [1] == 2 || item [1] == 3 || item [1] == 4) && item [2] == 4) {
				
				// 4, m, 4 pays (6 - m) * 500 * bet, so 2 gives 2000, 3 gives 1500 and 4 gives 1000
				// per bet unit. A triple 4 lands here before any family rule below.
				tmp_win = (6 - item [1]) * 500 * bet;

				win_type [i] = item [1];
				
				payline_win [i] [0] = 1;
				payline_win [i] [1] = 1;
				payline_win [i] [2] = 1;

			} else if ((item [0] == 5 || item [0] == 4) && (item [1] == 5 || item [1] == 4 || item [1] == 3 || item [1] == 2 || item [1] == 1) && (item [2] == 5 || item [2] == 4)) {
				
				// Fives family, base 50. For example 5, 2, 4 at bet 1 pays 50 * 4 * 2 = 400, 4, 3,
				// 5 pays 50 * 2 * 3 = 300, and plain 5, 5, 5 pays 50.
				tmp_win = 50 * bet * (item [0] == 4 ? 2 : 1) * (item [1] < 5 ? (6 - item [1]) : 1) * (item [2] == 4 ? 2 : 1);

				win_type [i] = 5;
				
				payline_win [i] [0] = 1;
				payline_win [i] [1] = 1;
				payline_win [i] [2] = 1;
				
			} else if ((item [0] == 6 || item [0] == 4) && (item [1] == 6 || item [1] == 4 || item [1] == 3 || item [1] == 2 || item [1] == 1) && (item [2] == 6 || item [2] == 4)) {
				
				// Sixes family, base 40, with the same doubling and middle multipliers as the
				// fives.
				tmp_win = 40 * bet * (item [0] == 4 ? 2 : 1) * (item [1] < 5 ? (6 - item [1]) : 1) * (item [2] == 4 ? 2 : 1);

				win_type [i] = 6;
				
				payline_win [i] [0] = 1;
				payline_win [i] [1] = 1;
				payline_win [i] [2] = 1;
				
			} else if ((item [0] == 5 || item [0] == 6 || item [0] == 4) && (item [1] == 5 || item [1] == 6 || item [1] == 4 || item [1] == 3 || item [1] == 2 || item [1] == 1) && (item [2] == 5 || item [2] == 6 || item [2] == 4)) {
				
				// Reached only when a line mixes 5s and 6s, since pure fives and sixes matched
				// above; base 25.
				tmp_win = 25 * bet * (item [0] == 4 ? 2 : 1) * (item [1] < 5 ? (6 - item [1]) : 1) * (item [2] == 4 ? 2 : 1);

				win_type [i] = 8;
				
				payline_win [i] [0] = 1;
				payline_win [i] [1] = 1;
				payline_win [i] [2] = 1;
				
			} else if ((item [0] == 7 || item [0] == 4) && (item [1] == 7 || item [1] == 4 || item [1] == 3 || item [1] == 2 || item [1] == 1) && (item [2] == 7 || item [2] == 4)) {
				
				// Sevens family, base 30; it is tested after the mixed 5/6 rule, but the sets do
				// not overlap, so the order changes nothing here.
				tmp_win = 30 * bet * (item [0] == 4 ? 2 : 1) * (item [1] < 5 ? (6 - item [1]) : 1) * (item [2] == 4 ? 2 : 1);

				win_type [i] = 7;
				
				payline_win [i] [0] = 1;
				payline_win [i] [1] = 1;
				payline_win [i] [2] = 1;
				
			} else if ((item [0] == 8 || item [0] == 4) && (item [1] == 8 || item [1] == 4 || item [1] == 3 || item [1] == 2 || item [1] == 1) && (item [2] == 8 || item [2] == 4)) {
				
				// Eights family, base 20.
				tmp_win = 20 * bet * (item [0] == 4 ? 2 : 1) * (item [1] < 5 ? (6 - item [1]) : 1) * (item [2] == 4 ? 2 : 1);

				win_type [i] = 10;
				
				payline_win [i] [0] = 1;
				payline_win [i] [1] = 1;
				payline_win [i] [2] = 1;
				
			} else if ((item [0] == 9 || item [0] == 4) && (item [1] == 9 || item [1] == 4 || item [1] == 3 || item [1] == 2 || item [1] == 1) && (item [2] == 9 || item [2] == 4)) {
				
				// Nines family, base 10.
				tmp_win = 10 * bet * (item [0] == 4 ? 2 : 1) * (item [1] < 5 ? (6 - item [1]) : 1) * (item [2] == 4 ? 2 : 1);

				win_type [i] = 13;
				
				payline_win [i] [0] = 1;
				payline_win [i] [1] = 1;
				payline_win [i] [2] = 1;
				
			} else if ((item [0] == 9 || item [0] == 8 || item [0] == 7 || item [0] == 6 || item [0] == 4) && (item [1] == 9 || item [1] == 8 || item [1] == 7 || item [1] == 6 || item [1] == 4 || item [1] == 3 || item [1] == 2 || item [1] == 1) && (item [2] == 9 || item [2] == 8 || item [2] == 7 || item [2] == 6 || item [2] == 4)) {
				
				// Any mix of 6 to 9 (symbol 5 excluded) not caught above pays base 5; for example
				// 9, 7, 8 at bet 2 pays 10. Every symbol here is nonzero, so all three cells are
				// flagged.
				tmp_win = 5 * bet * (item [0] == 4 ? 2 : 1) * (item [1] < 5 ? (6 - item [1]) : 1) * (item [2] == 4 ? 2 : 1);

				win_type [i] = 16;
				
				payline_win [i] [0] = item [0] > 0 ? 1 : 0;
				payline_win [i] [1] = item [1] > 0 ? 1 : 0;
				payline_win [i] [2] = item [2] > 0 ? 1 : 0;
				
			} else if ((item [0] == 4 || item [2] == 4) && (item [1] == 1 || item [1] == 2 || item [1] == 3)) {
				
				// A 4 on either end with a middle 1 to 3 pays 4 * (6 - m) * bet; for example 4, 1,
				// 0 pays 20 per bet unit. Only the 4s and the middle cell are flagged.
				tmp_win = 4 * (6 - item [1]) * bet;

				win_type [i] = (item [1] == 1) ? 9 : ((item [1] == 2) ? 11 : 12);
				
				payline_win [i] [0] = (item [0] == 4) ? 1 : 0;
				payline_win [i] [1] = 1;
				payline_win [i] [2] = (item [2] == 4) ? 1 : 0;
				
			} else if (item [1] == 1 || item [1] == 2 || item [1] == 3) {
				
				// A lone middle 1, 2 or 3 pays 5, 4 or 3 per bet unit, and only the middle cell
				// lights.
				tmp_win = (6 - item [1]) * bet;

				win_type [i] = (item [1] == 1) ? 15 : ((item [1] == 2) ? 17 : 18);
				
				payline_win [i] [0] = 0;
				payline_win [i] [1] = 1;
				payline_win [i] [2] = 0;
				
			} else if (item [0] == 4 || item [1] == 4 || item [2] == 4) {
				
				// n is 1 or 2 here, because a triple 4 and a middle 1 to 3 were handled above; two
				// 4s pay 8 * bet and one pays 2 * bet.
				int n = ((item [0] == 4) ? 1 : 0) + ((item [1] == 4) ? 1 : 0) + ((item [2] == 4) ? 1 : 0);

				tmp_win = (n == 2) ? (8 * bet) : (2 * bet);

				win_type [i] = (n == 2) ? 14 : 19;
				
				payline_win [i] [0] = (item [0] == 4) ? 1 : 0;
				payline_win [i] [1] = (item [1] == 4) ? 1 : 0;
				payline_win [i] [2] = (item [2] == 4) ? 1 : 0;


			} else {
				
				// Code 100 marks a losing line: tmp_win stays 0, and the code lies beyond
				// achievementID, so updateResult skips it.
				win_type [i] = 100;
			}
			
			win = win + tmp_win;
		}
	}
	
	void spinReels() {
		
		// play reel SFX
		if (isSound) {
			// A new random loop clip for each spin; it plays only with sound on.
			reelSource.clip = reelSound [UnityEngine.Random.Range (0, reelSound.Length)];
			reelSource.Play ();
		}
		
		for (int i = 0; i < REEL_COUNT; i++) {
			
			GameObject reel_obj = GameObject.Find ("Reel_" + i);
			// The reels are started with 0, 0.2 and 0.4 passed to spinReel.
			reel_obj.GetComponent<Reel> ().spinReel (i * 0.2f);
			reel_status [i] = 1;
		}
		
		// Only reel 0 gets its stop here; reels 1 and 2 get theirs in onReelBroke. The integer
		// Range gives 20 to 29, so the value passed is 0.60 to 0.87.
		GameObject.Find ("Reel_0").GetComponent<Reel> ().stopReel (UnityEngine.Random.Range(20, 30) * 0.03f, reel_index[0]);
	}
	
	/// <summary>
	/// Decodes value as steps * 10 + tag; for example 41 gives steps 4 and tag 1. Tag 0 stops reel
	/// 1 and tag 1 stops reel 2 with (ticks + steps) * 0.03, ticks being 5 to 7, so each reel's
	/// stop waits on the reel before it. Tag 2 ends the chain.
	/// </summary>
	void onReelBroke(int value) {
		
		int steps = value / 10;
		
		int tag = value % 10;
		
		if (tag < 2) {
			
			int ticks = UnityEngine.Random.Range (5, 8);

			if (tag == 1 && ticks == 2 && reel_item [0] [paylines [8] [0]] == 1 && reel_item [1] [paylines [8] [1]] == 1) {
				ticks += UnityEngine.Random.Range (20, 30);
			}

			GameObject.Find ("Reel_" + (tag + 1)).GetComponent<Reel>().stopReel((ticks + steps) * 0.03f, reel_index[tag + 1]);
		}
	}
	
	void onReelStopped(int tag) {
		
		playSound (stopSound);
		
		// Marks this reel done; a repeated report for the same reel just sets 0 again.
		reel_status [tag] = 0;
		
		int result = 0;
		// Adjustment starts only when all three reels report stopped, so it runs once per spin.
		for (int i = 0; i < REEL_COUNT; i++) {
			if (reel_status [i] == 1) {
				result = 1;
			}
		}
		
		if (result == 0) {
			
			// all reels stopped
			
			if (isSound) {
				reelSource.Stop ();
			}
			
			StartCoroutine (adjustReel (0));
		}
	}
	
	/// <summary>
	/// Walks the reels in order, one coroutine per step. A reel with a nonzero reel_adjust gets
	/// startAdjust, and the chain resumes only when onReelAdjusted(tag) arrives. A zero entry waits
	/// 0.1 s and moves on, and tag 3 ends the spin through stopSpin.
	/// </summary>
	IEnumerator adjustReel(int tag) {
		if (tag < REEL_COUNT) {
			if (reel_adjust [tag] < 0) {
				
				// down
				playSound (adjustSound);
				GameObject.Find ("Reel_" + tag).GetComponent<Reel> ().startAdjust (reel_adjust [tag]);
				
			} else if (reel_adjust [tag] > 0) {
				
				// up
				playSound (adjustSound);
				GameObject.Find ("Reel_" + tag).GetComponent<Reel> ().startAdjust (reel_adjust [tag]);
				
			} else {
				
				yield return new WaitForSeconds (0.1f);
				
				StartCoroutine (adjustReel (tag + 1));
			}
		} else {
			
			stopSpin ();
		}
	}
	
	void onReelAdjusted(int tag) {
		
		StartCoroutine (adjustReel (tag + 1));
	}
	
	void stopSpin() {

		// save result data
		if (win > 0) {
			// The win sound plays at 0.3 volume through PlayOneShot.
			playSound (winSound, 0.3f);
		} else {
			playSound (loseSound);
		}
		
		// The balance and saved data are updated before any effect starts.
		updateResult ();
		
		if (win > 0) {

			// The payline cycle keeps running until onNumberAnimationEnded clears the flag.
			isRunLineEffect = true;
			StartCoroutine (runLineEffect (0));
			
			// Integer division: win 25 at bet 3 gives 8 and no cover flash, while win 30 gives 10
			// and lights all three covers.
			if ((win / bet) >= MAXBET) {
				for (int i = 0; i < REEL_COUNT; i++) {
					GameObject.Find ("ReelCover_" + i).GetComponent<Effect> ().runEffect ("Images/reel_cover_on");
				}
			}
			
			// The smallest code is the best line of the spin. Codes 1 to 3 show "super", 4 (a
			// triple 4) "triple double", and 5, 6 or 8 "triple". Code 7 and 9 to 14 show
			// "awesome", and 15 or more show no caption.
			int id = Mathf.Min (win_type);
			
			if (id == 1 || id == 2 || id == 3) {
				
				show = new GameObject ();
				show.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/txt_super");
				show.GetComponent<Image> ().SetNativeSize ();
				show.transform.SetParent (gameView.transform, false);
				// The caption starts at scale zero, and Update grows it from there.
				show.transform.localScale = Vector3.zero;
				
				timerEffect = 0;
				isRunEffect = true;
				
			} else if (id == 4) {
				
				show = new GameObject ();
				show.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/txt_triple_double");
				show.GetComponent<Image> ().SetNativeSize ();
				show.transform.SetParent (gameView.transform, false);
				show.transform.localScale = Vector3.zero;
				
				timerEffect = 0;
				isRunEffect = true;
				
			} else if (id == 5 || id == 6 || id == 8) {
				
				show = new GameObject ();
				show.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/txt_triple");
				show.GetComponent<Image> ().SetNativeSize ();
				show.transform.SetParent (gameView.transform, false);
				show.transform.localScale = Vector3.zero;
				
				timerEffect = 0;
				isRunEffect = true;
				
			} else if (id <= 14) {
				
				show = new GameObject ();
				show.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/txt_awesome");
				show.GetComponent<Image> ().SetNativeSize ();
				show.transform.SetParent (gameView.transform, false);
				show.transform.localScale = Vector3.zero;
				
				timerEffect = 0;
				isRunEffect = true;
				
			}
		} else {
			
			// A losing spin releases the lock here; a winning spin keeps it until
			// onNumberAnimationEnded.
			isSpinning = false;
		}
	}
	
	/// <summary>
	/// Cycles through the payline indices 0 to 8 and back to 0. A line with any flagged cell is
	/// brightened, raised to the top, and pulses each flagged reel at row - 1 (-1 above, 0 center,
	/// 1 below) for 0.5 s. Lines without flags, including null ones past the active count, are
	/// passed in the same frame. Since this starts only when win &gt; 0 and every paying rule flags
	/// a cell, each lap reaches a wait.
	/// </summary>
	IEnumerator runLineEffect(int payline){
		
		if (isRunLineEffect) {
			
			if (payline_win [payline] != null && (payline_win [payline] [0] > 0 || payline_win [payline] [1] > 0 || payline_win [payline] [2] > 0)) {
				
				((GameObject)paylineImages [payline]).GetComponent<Image>().color = new Color (1, 1, 1, 1);
				((GameObject)paylineImages [payline]).transform.SetAsLastSibling ();
				
				for (int i = 0; i < REEL_COUNT; i++) {
					
					if (payline_win [payline] [i] > 0) {
						
						GameObject.Find ("Reel_" + i).GetComponent<Reel> ().runEffect (paylines [payline] [i] - 1);
					}
				}
				
				yield return new WaitForSeconds (0.5f);
				
				((GameObject)paylineImages [payline]).GetComponent<Image>().color = new Color (1, 1, 1, 0.3f);
				
				StartCoroutine (runLineEffect ((payline + 1) % PAYLINES));
				
			} else {
				
				StartCoroutine (runLineEffect ((payline + 1) % PAYLINES));
			}

		} else {
			// The cycle ends the next time it runs after isRunLineEffect is cleared.
			yield break;
		}
	}
	
	/// <summary>
	/// Ignored while no spin is in progress; otherwise it unlocks the buttons and stops the payline
	/// cycle.
	/// </summary>
	void onNumberAnimationEnded() {
		
		if (isSpinning) {
			
			isSpinning = false;
			isRunLineEffect = false;
		}
	}
	
	void updateResult() {
		
		credit += win;
		// The counter animates up to the new balance; the end of that animation is what releases
		// the spin lock.
		creditNumber.GetComponent<Number> ().SetNumberWithAnimation (credit);
		winNumber.GetComponent<Text> ().text = string.Empty + string.Format ("{0:#,###0}", win);
		
		// save setting
		SecurityPlayerPrefs.SetInt ("Credit", credit);
		SecurityPlayerPrefs.SetInt ("Bet", bet);
		SecurityPlayerPrefs.SetInt ("Line", line);
		// WinAll accumulates the payouts of all spins and is the value sent to the leaderboard.
		SecurityPlayerPrefs.SetInt ("WinAll", SecurityPlayerPrefs.GetInt ("WinAll", 0) + win);
		SecurityPlayerPrefs.SetInt ("SpinCount", SecurityPlayerPrefs.GetInt ("SpinCount", 0) + 1);
		// The stops are saved net of reel_adjust, and Start restores them as the starting reel
		// positions.
		SecurityPlayerPrefs.SetString ("Reel", string.Empty + (reel_index [0] - reel_adjust [0]) + "|" + (reel_index [1] - reel_adjust [1]) + "|" + (reel_index [2] - reel_adjust [2]));
		
		// Reads back the total just written; the default win matters only if the key could not be
		// read.
		int winAll = SecurityPlayerPrefs.GetInt ("WinAll", win);

		if (win > 0) {
			// report achievements
			for (int i = 0; i < win_type.Length; i++) {
				// Codes 1 to 14 report achievementID[code - 1] at 100 percent; for example code 5
				// reports the fifth entry. Codes 15 to 19 and 100 are skipped.
				if(win_type[i] <= achievementID.Length) {
					Social.ReportProgress (achievementID[win_type[i] - 1], 100, (bool success) => {});
				}
			}
			// The score is reported only on winning spins, as the running WinAll total.
			Social.ReportScore (winAll, "YOUR_LEADERBOARD_ID", (bool success) => { if(success){Debug.Log("ReporotScore: Success");} else {Debug.Log("ReporotScore: Fail");}});
		}
	}
	
	void onMaxBet() {
		
		if (isSpinning) {
			return;
		}
		playSound (buttonSound);
		
		// out of credit
		if (credit <= 0) {
			if (isFreeView == false) {
				onFreeCredits ();
			}
			return;
		}
		
		// The bet is capped by the balance: credit 6 gives bet 6, and with 9 lines the stake of 54
		// is too high, so startSpin opens the free popup instead.
		bet = Mathf.Min (MAXBET, credit);
		betNumber.GetComponent<Text> ().text = string.Empty + bet;
		totalNumber.GetComponent<Text> ().text = string.Empty + (bet * line);

		startSpin ();
	}
	
	void onLineOne() {
		
		if (isSpinning) {
			return;
		}
		playSound (buttonSound);
		
		// Steps through 1, 3, 5, 7 and 9, then back to 1; a count above 9 after the step always
		// resets to 1.
		line += 2;
		if (line > PAYLINES) {
			line = 1;
		}
		
		lineNumber.GetComponent<Text> ().text = string.Empty + line;
		totalNumber.GetComponent<Text> ().text = string.Empty + (bet * line);
		
		// Shows which paylines are now active.
		StartCoroutine (highlightLine (line));
	}
	
	void onBetOne() {
		
		if (isSpinning) {
			return;
		}
		playSound (buttonSound);
		
		// Starting from 1, this steps 1, 3, 5, 7, then jumps to 10, then back to 1.
		if (bet == (MAXBET - 3)) {
			bet = MAXBET;
		} else if (bet == MAXBET) {
			bet = 1;
		} else {
			bet += 2;
		}
		
		betNumber.GetComponent<Text> ().text = string.Empty + bet;
		totalNumber.GetComponent<Text> ().text = string.Empty + (bet * line);
	}
	
	/// <summary>
	/// Lights the first `lines` payline images, raises them above the others, dims the rest, and
	/// after 0.3 s dims the lit ones again.
	/// </summary>
	IEnumerator highlightLine(int lines) {
		
		for (int i = 0; i < lines; i++) {
			((GameObject)paylineImages [i]).GetComponent<Image>().color = new Color (1, 1, 1, 1);
			((GameObject)paylineImages [i]).transform.SetAsLastSibling ();
		}
		
		for (int i = lines; i < paylineImages.Count; i++) {
			((GameObject)paylineImages [i]).GetComponent<Image>().color = new Color (1, 1, 1, 0.3f);
		}
		
		yield return new WaitForSeconds (0.3f);
		
		for (int i = 0; i < lines; i++) {
			((GameObject)paylineImages [i]).GetComponent<Image>().color = new Color (1, 1, 1, 0.3f);
		}
	}
	
	void onCompany() {
		
		playSound (buttonSound);
		
		// Opens the Android store developer page.
		Application.OpenURL (DEVELOPER_URL_ANDROID);
	}
	
	void onNoAd() {
		playSound (buttonSound);
		Debug.Log("onNoAD");
	}
	
	/// <summary>
	/// Called with a result string. Only the exact strings "faileIAP" and "cancelIAP" count as
	/// failure; any other value is taken as a purchase and saves isNoAD, which stops the
	/// interstitials in onFreeCredits and onSetting.
	/// </summary>
	public void ResultBuyItem( string strResult ) {
		
		if(strResult.Equals("faileIAP")) {
			Debug.Log("IAP failed.");
		} else if(strResult.Equals("cancelIAP")) {
			Debug.Log("IAP cancled.");
		} else {
			
			isNoAD = true;
			
			SecurityPlayerPrefs.SetString ("isNoAD", isNoAD.ToString ());
		}
	}
	
	void onRestore() {
		playSound (buttonSound);
	}
	
	public void ResultRestoreItem(string strRestoreItemId) {
		
		// Only this one product ID grants the restore; any other ID is logged as a failure.
		if (strRestoreItemId == "com.samplestudio.x2345.iap.noad") {
			
			print("Restore completed.");
			
			isNoAD = true;
			SecurityPlayerPrefs.SetString ("isNoAD", isNoAD.ToString ());
			
		} else {
			
			print("Restore failed.");
		}
	}
	
	IEnumerator wwwBannerInfo() {
		
		// The request carries the platform ("ios" on iPhone, otherwise "android") and a language
		// code from Language().
		string url = CROSS_URL + "&platform=" + (Application.platform == RuntimePlatform.IPhonePlayer ? "ios" : "android") + "&lang=" + Language ();
		
		WWW www = new WWW(url);
		yield return www;
		
		string bannerInfo = www.text;
		
		string[] bannerInfoArray = bannerInfo.Split(new char[]{'|'});
		
		// The expected response is "imageUrl|link"; fewer than two fields or an empty image URL
		// means no banner.
		if (bannerInfoArray.Length >= 2 && bannerInfoArray [0].Length > 0) {
			
			string imageUrl = bannerInfoArray [0];
			
			bannerLink = bannerInfoArray [1];
			
			string[] urlArray = imageUrl.Split (new char[]{ '/' });
			// The cache file is named after the last path segment of the image URL, so for
			// ".../promo/a.png" it is temporaryCachePath/a.png.
			string fileName = urlArray [urlArray.Length - 1];
			string filePath = Application.temporaryCachePath + "/" + fileName;
			
			if (File.Exists (filePath)) {
				
				Debug.Log ("filePath: " + filePath);
				
				byte[] bytes = File.ReadAllBytes (filePath);
				
				Texture2D texture = new Texture2D (2, 2, TextureFormat.ARGB32, false);
				// LoadImage resizes the 2x2 texture to the stored image.
				texture.LoadImage (bytes);
				
				// show banner
				if (!isBanner) {
					// With a banner already shown, the cached image is loaded but not displayed.
					showBanner (texture);
				}
			} else {
				StartCoroutine (wwwBannerImage (imageUrl));
			}
		}
	}
	
	IEnumerator wwwBannerImage(string imageUrl) {
		
		WWW www = new WWW(imageUrl);
		yield return www;
		
		Texture2D texture = www.texture;
		
		string[] urlArray = imageUrl.Split (new char[]{ '/' });
		string fileName = urlArray [urlArray.Length - 1];
		// The last three characters of the file name, lowercased, pick the encoding: "PNG" gives
		// PNG, and anything else, such as "jpg" or "peg" from ".jpeg", gives JPG.
		string suffix = fileName.Substring (fileName.Length - 3).ToLower ();
		string filePath = Application.temporaryCachePath + "/" + fileName;
		byte[] bytes = suffix.Equals ("png") ? texture.EncodeToPNG () : texture.EncodeToJPG ();
		// Writing the file means the next request with the same image URL takes the cached branch
		// of wwwBannerInfo.
		File.WriteAllBytes (filePath, bytes);
		
		// show banner
		if (!isBanner) {
			showBanner (texture);
		}
	}

	void showBanner(Texture2D texture) {
		
		// Set before building, so a fetch finishing in the meantime sees a banner already present.
		isBanner = true;

		// The names "BlackScreen" and "Banner" are how closeBanner finds these objects.
		GameObject black = new GameObject ("BlackScreen");
		black.AddComponent<Image> ().color = new Color(0, 0, 0, 0.3f);
		black.GetComponent<RectTransform>().offsetMin = new Vector2 (- W_WIDTH / 2, - W_HEIGHT / 2);
		black.GetComponent<RectTransform>().offsetMax = new Vector2 (W_WIDTH / 2, W_HEIGHT / 2);
		black.transform.localPosition = new Vector3 (0, 0, 0);
		black.transform.SetParent (bannerView.transform, false);
		
		GameObject banner = new GameObject ("Banner");
		Button banner_btn = banner.AddComponent<Button>();
		Image banner_img = banner.AddComponent<Image>();
		banner_img.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector3(0.5f, 0.5f));
		banner_img.SetNativeSize();
		banner_btn.image = banner_img;
		banner.transform.localPosition = new Vector3 (0, 0, 0);
		banner.transform.SetParent (bannerView.transform, false);
		banner_btn.onClick.AddListener (onBannerClick);
		
		// The banner is scaled down only if it plus a 10 percent margin exceeds the world. For
		// example a 1200x600 image on a 639x1136 world gives max(1320/639, 660/1136), about 2.07,
		// so the scale is about 0.48.
		if (texture.width * 1.1f > W_WIDTH || texture.height * 1.1f > W_HEIGHT) {
			float ratio = 1 / Mathf.Max(texture.width * 1.1f / W_WIDTH, texture.height * 1.1f / W_HEIGHT);
			banner.transform.localScale = new Vector3 (ratio, ratio, 1);
		}
		
		GameObject banner_close = new GameObject ("BannerClose");
		banner_btn = banner_close.AddComponent<Button>();
		banner_img = banner_close.AddComponent<Image>();
		banner_img.sprite = Resources.Load<Sprite>("Images/bt_close");
		banner_img.SetNativeSize();
		banner_btn.image = banner_img;
		// Integer halves of the texture size put the close button 10 units in from the banner's
		// top-right corner; as a child it scales with the banner.
		banner_close.transform.localPosition = new Vector3 (texture.width / 2 - 10, texture.height / 2 - 10, 0);
		banner_close.transform.SetParent (banner.transform, false);
		banner_btn.onClick.AddListener (closeBanner);
		
		// Records when a banner was last shown; OnApplicationPause waits four hours after this
		// before fetching again.
		SecurityPlayerPrefs.SetString ("banner", DateTime.UtcNow.ToString());
	}
	
	void closeBanner() {
		playSound (buttonSound);
		
		GameObject black = GameObject.Find ("BlackScreen");
		// Destroy takes effect at the end of the frame; the close button goes with its parent
		// banner.
		Destroy (black);
		
		GameObject banner = GameObject.Find ("Banner");
		Destroy (banner);
		
		isBanner = false;
	}

	void onBannerClick() {
		// Opens the link, then takes the banner down exactly as the close button does.
		Application.OpenURL (bannerLink);
		
		closeBanner ();
	}
	
	/// <summary>
	/// With a delay, the clip becomes audioSource's main clip and PlayDelayed starts it, replacing
	/// whatever that clip was; without one, PlayOneShot layers the sound. getHourly relies on this
	/// to play the credit sound 0.1 s after the button click.
	/// </summary>
	void playSound(AudioClip clip, float volume = 1.0f, float delay = 0.0f) {
		
		if (isSound) {
			if(delay > 0.0f){
				audioSource.clip = clip;
				audioSource.PlayDelayed (delay);
			}else{
				audioSource.PlayOneShot (clip, volume);
			}
		}
	}

	void ResultConfirmView(string strResult) {
		
		// Only the "Review" answer records the flag and opens the store.
		if(strResult.Equals("Review")) {
			
			isReview = true;
			SecurityPlayerPrefs.SetString("isReview", isReview.ToString());
			
			onReview();
		}
	}
	
	void onFreeCredits(){
		print("onFreeCredits");
		playSound (buttonSound);
		
		// The popup's counter is refreshed here, because startSpin updates only the main counter.
		creditNumber_free.GetComponent<Number> ().SetNumber (credit);
		
		isFreeView = true;
		freeView.transform.localPosition = Vector3.zero;
		
		if (!isNoAD) {

			// GetComponent returns null if GoogleMobileAdsScript is missing, and the
			// isActiveAndEnabled check would then throw.
			GoogleMobileAdsScript ads = this.gameObject.GetComponent<GoogleMobileAdsScript> ();
			if(ads.isActiveAndEnabled) {
				ads.ShowInterstitial();	
			}
		}
	}
	
	void closeFreeCredits(){
		playSound (buttonSound);
		
		isFreeView = false;
		// Returns to the left parking spot used by initFreeView.
		freeView.transform.localPosition = new Vector3 (-W_WIDTH, 0);
	}
	
	void onSetting(){
		print("onSetting");
		playSound (buttonSound);
		
		isInfoView = true;
		infoView.transform.localPosition = Vector3.zero;
		
		if (!isNoAD) {

			GoogleMobileAdsScript ads = this.gameObject.GetComponent<GoogleMobileAdsScript> ();
			if(ads.isActiveAndEnabled) {
				ads.ShowInterstitial();	
			}
		}
	}
	
	void closeSetting(){
		playSound (buttonSound);
		
		isInfoView = false;
		// Returns to the right parking spot used by initInfoView.
		infoView.transform.localPosition = new Vector3 (W_WIDTH, 0);
	}
	
	void showAlert(string title, string body, string[] button) {

	}
	
	void closeAlert(){

	}

	void getHourly(){
		// The isHourly check makes a click on a spent reward do nothing.
		if (isHourly) {
			playSound (creditSound, 1.0f, 0.1f);
			playSound (buttonSound);
			
			// The next deadline runs from the claim time, not from the old deadline.
			hourly = DateTime.UtcNow.AddHours (1);
			SecurityPlayerPrefs.SetString ("hourly", hourly.ToString ());
			
			credit += HOURLY_REWARD;
			
			creditNumber.GetComponent<Number> ().SetNumber (credit);
			creditNumber_free.GetComponent<Number> ().SetNumber (credit);	
			
			// The balance is saved right away, so a claimed reward survives a quit before the next
			// spin.
			SecurityPlayerPrefs.SetInt ("Credit", credit);
			
			isHourly = false;
			hourlyText.enabled = true;
			hourlyGetText.enabled = false;
			GameObject.Find ("HourlyObject").GetComponent<Button> ().interactable = false;
			
			// Refreshes ticks and redraws the countdown so the button shows the new hour instead
			// of the "Get" label.
			updateTimer ();
		}
	}
	
	void getDaily(){
		if (isDaily) {
			playSound (creditSound, 1.0f, 0.1f);
			playSound (buttonSound);
			
			// Same steps as getHourly, but with a one-day wait and DAILY_REWARD.
			daily = DateTime.UtcNow.AddDays (1);
			SecurityPlayerPrefs.SetString ("daily", daily.ToString ());                      
			
			credit += DAILY_REWARD;
			
			creditNumber.GetComponent<Number> ().SetNumber (credit);
			creditNumber_free.GetComponent<Number> ().SetNumber (credit);	
			
			SecurityPlayerPrefs.SetInt ("Credit", credit);

			isDaily = false;
			dailyText.enabled = true;
			dailyGetText.enabled = false;
			GameObject.Find ("DailyObject").GetComponent<Button>().interactable = false;
			
			updateTimer ();
		}		
	}
	
	void getAdReward(){
		// No button sound here, because onRewardAds already played it when the video was
		// requested.
		if (isAdTimed) {
			playSound (creditSound, 1.0f, 0.1f);
			
			// The next ad reward opens five minutes after this one is granted.
			ad = DateTime.UtcNow.AddMinutes (5);
			SecurityPlayerPrefs.SetString ("ad", ad.ToString ());                      
			
			credit += AD_REWARD;
			
			creditNumber.GetComponent<Number> ().SetNumber (credit);
			creditNumber_free.GetComponent<Number> ().SetNumber (credit);	
			
			SecurityPlayerPrefs.SetInt ("Credit", credit);
			
			isAdTimed = false;
			adText.enabled = true;
			adWatchText.enabled = false;
			GameObject.Find ("RewardAds").GetComponent<Button>().interactable = false;
			
			updateTimer ();
		}
	}
	
	void onRewardAds(){
		playSound (buttonSound);

		// If the "rewardedVideo" placement is not ready, the press only plays the click.
		if (Advertisement.IsReady ("rewardedVideo")) {

			Debug.Log ("Advertisement.IsReady");

			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show ("rewardedVideo", options);
		}
	}

	private void HandleShowResult(ShowResult result) {
		switch (result) {
		// Only a finished video pays, and getAdReward still requires the cooldown to have passed.
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			getAdReward();
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}
	
	void onLeaderBoard() {

		Debug.Log ("onLeaderBoard");
		playSound (buttonSound);
		// Authenticate runs asynchronously, and the leaderboard call below does not wait for it.
		if(!Social.localUser.authenticated){
			Social.localUser.Authenticate (HandleAuthenticated);
		}
		GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
	}
	
	void onAchievement() {
		
		Debug.Log ("onAchievement");
		playSound (buttonSound);
		if(!Social.localUser.authenticated){
			Social.localUser.Authenticate (HandleAuthenticated);
		}
		// Shown whether or not sign-in has completed.
		Social.ShowAchievementsUI ();
	}

	void onReview() {
		playSound (buttonSound);
		
		Application.OpenURL (REVIEW_URL_ANDROID);
	}
	
	void onChangeSoundSetting() {
		
		isSound = !isSound;
		// Both sound buttons, in the game view and in the settings view, are found by name and
		// kept in sync.
		GameObject soundButton = GameObject.Find ("soundButton");
		soundButton.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/Main/bt_sound_" + (isSound ? "on" : "off"));
		soundButton = GameObject.Find ("soundButton_inner");
		soundButton.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/Main/bt_sound_" + (isSound ? "on" : "off"));
		
		SecurityPlayerPrefs.SetString ("isSound", isSound.ToString ());
		
		// Played after the toggle, so the click is heard only when sound is turned on.
		playSound (buttonSound);
		if (isSound) {
			reelSource.Play();
		} else {
			reelSource.Stop();
		}
	}
	
	void updateTimer() {
		
		// Updating ticks is what throttles Update's once-per-second refresh.
		ticks = DateTime.UtcNow.Ticks;
		
		if (!isHourly) {
			// Once a deadline passes, the reward flips to claimable: the "Get" label shows, the
			// button is enabled and the free-credit button resumes blinking.
			if ((hourly.Ticks - ticks) < 0) {
				hourlyText.enabled = false;
				hourlyGetText.enabled = true;
				isHourly = true;
				GameObject.Find ("HourlyObject").GetComponent<Button> ().interactable = true;
				freeCredit.GetComponent<Blink>().resumeBlink();
			} else {
				TimeSpan t = new TimeSpan (hourly.Ticks - ticks);
				// Remaining time as "hh:mm:ss", the same slice initFreeView uses.
				hourlyText.text = string.Empty + t.ToString ().Substring (0, 8);
			}
		}
		
		if (!isDaily) {
			if ((daily.Ticks - ticks) < 0) {
				dailyText.enabled = false;
				dailyGetText.enabled = true;
				isDaily = true;
				GameObject.Find ("DailyObject").GetComponent<Button>().interactable = true;
				freeCredit.GetComponent<Blink>().resumeBlink();
			} else {
				TimeSpan t = new TimeSpan (daily.Ticks - ticks);
				dailyText.text = string.Empty + t.ToString ().Substring (0, 8);
			}
		}
		
		if (!isAdTimed) {
			if ((ad.Ticks - ticks) < 0) {
				adText.enabled = false;
				adWatchText.enabled = true;
				GameObject.Find ("RewardAds").GetComponent<Button>().interactable = true;
				freeCredit.GetComponent<Blink>().resumeBlink();
				isAdTimed = true;
			} else {
				TimeSpan t = new TimeSpan (ad.Ticks - ticks);
				// Remaining ad cooldown as "mm:ss".
				adText.text = "Next ad in " + t.ToString ().Substring (3, 5);
			}
		}
	}
		
	void Update () {
		
		// The timers need refreshing only while at least one reward is still counting down.
		if (!isHourly || !isDaily || !isAdTimed) {
			// Whole-second comparison: with ticks at second 100, the clock at 100.7 s skips, and
			// at 101.0 s the refresh runs.
			if (ticks / TimeSpan.TicksPerSecond < DateTime.UtcNow.Ticks / TimeSpan.TicksPerSecond) {
				updateTimer ();
			}
		}
		
		// Blinking stops while nothing can be claimed.
		if (!isHourly && !isDaily && !isAdTimed) {
			freeCredit.GetComponent<Blink>().pauseBlink();
		}
		
		// run GameObject effect
		if (isRunEffect) {
			// The caption scale is min(1, 2 * (1 - |t - 1|)). At t = 0.25 it is 0.5, from 0.5 to
			// 1.5 it is 1, and at 1.75 it is 0.5 again; once t passes 2 the object is destroyed.
			if (timerEffect > 2) {
				
				GameObject.DestroyImmediate (show);
				isRunEffect = false;
				
			} else {
				
				timerEffect += Time.deltaTime;
				
				float scale = Mathf.Min (1, 2 * (1 - Mathf.Abs (timerEffect - 1)));
				
				show.transform.localScale = Vector3.one * scale;
			}
		}
	}
	
	void OnApplicationPause(bool paused) {
		
		// Runs only on resume, not when the app is paused.
		if (!paused) {
			
			string bannerTime = SecurityPlayerPrefs.GetString("banner", String.Empty);
			
			// With no recorded time, now is stored, so that first resume does not fetch.
			if (bannerTime.CompareTo(String.Empty) == 0) {
				
				bannerTime = DateTime.UtcNow.ToString();
				SecurityPlayerPrefs.SetString("banner", bannerTime);
			}
			
			// CompareTo < 0 means four hours after the last banner time is already past; for
			// example a banner at 10:00 allows a new fetch on resumes after 14:00.
			if (DateTime.Parse(bannerTime).AddHours(4).CompareTo(DateTime.UtcNow) < 0) {
				StartCoroutine(wwwBannerInfo());
			}
		}
	}
	
	/// <summary>
	/// Maps the device language to the two-letter code sent with the banner request: both Chinese
	/// and ChineseSimplified map to "zh", ChineseTraditional to "tw", and any unlisted language to
	/// "en".
	/// </summary>
	string Language() {
		SystemLanguage _language = Application.systemLanguage;
		if ((_language == SystemLanguage.ChineseSimplified) || (_language == SystemLanguage.Chinese))
			return "zh";
		else if (_language == SystemLanguage.Korean)
			return "ko";
		else if (_language == SystemLanguage.Japanese)
			return "ja";
		else if (_language == SystemLanguage.ChineseTraditional)
			return "tw";
		else if (_language == SystemLanguage.Vietnamese)
			return "vi";
		else if (_language == SystemLanguage.Thai)
			return "th";
		else if (_language == SystemLanguage.Indonesian)
			return "id";
		else if (_language == SystemLanguage.Arabic)
			return "ar";
		else if (_language == SystemLanguage.French)
			return "fr";
		else if (_language == SystemLanguage.German)
			return "de";
		else if (_language == SystemLanguage.Portuguese)
			return "pt";
		else if (_language == SystemLanguage.Russian)
			return "ru";
		else if (_language == SystemLanguage.Spanish)
			return "es";
		else if (_language == SystemLanguage.Italian)
			return "it";
		else if (_language == SystemLanguage.Turkish)
			return "tr";
		else
			return "en";
	}
}
