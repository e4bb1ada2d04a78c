using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds;

// What the Unity scene and the player's hand do: the scene's objects and inspector values,
// the frames, the taps on the topmost view, and the screen as text.
public static class Scene {

	public const float FRAME = 1 / 60.0f;

	private static readonly string[] VIEWS = { "GameView", "FreeView", "InfoView", "BannerView" };

	public static GameObject root;

	public static GameObject Build () {
		
		EngineHost.ClearScene ();
		
		new GameObject ("Main Camera").AddComponent<Camera> ();
		
		root = new GameObject ("Canvas");
		root.SetActive (false);
		foreach (string view in VIEWS) {
			new GameObject (view).transform.SetParent (root.transform, false);
		}
		
		// the inspector values, set before Awake
		Game game = root.AddComponent<Game> ();
		root.AddComponent<GoogleMobileAdsScript> ();
		game.buttonSound = AudioClip.Create ("button", 4410, 1, 44100, false);
		game.stopSound = AudioClip.Create ("stop", 4410, 1, 44100, false);
		game.winSound = AudioClip.Create ("win", 44100, 1, 44100, false);
		game.loseSound = AudioClip.Create ("lose", 22050, 1, 44100, false);
		game.adjustSound = AudioClip.Create ("adjust", 4410, 1, 44100, false);
		game.creditSound = AudioClip.Create ("credit", 22050, 1, 44100, false);
		game.reelSound = new AudioClip[] { AudioClip.Create ("reel", 88200, 1, 44100, false) };
		typeof (Game).GetField ("androidGameId", BindingFlags.Instance | BindingFlags.NonPublic).SetValue (game, "EXAMPLE_GAME_ID");
		
		root.SetActive (true);
		return root;
	}

	public static void Run (float seconds) {
		
		for (float t = 0; t < seconds; t += FRAME) {
			EngineHost.RunFrame (FRAME);
		}
	}

	// taps the button of that label on the topmost view; says why where nothing was tapped
	public static string Tap (string label) {
		
		List<Button> buttons = Buttons ();
		Button button = buttons.FirstOrDefault (b => string.Equals (Label (b), label, StringComparison.OrdinalIgnoreCase));
		if (button == null) {
			return "No button \"" + label + "\" on screen. Buttons: " + string.Join (", ", buttons.Select (Label));
		}
		if (!button.interactable) {
			return "\"" + label + "\" is not interactable.";
		}
		button.onClick.Invoke ();
		return null;
	}

	public static List<Button> Buttons () {
		
		return tree (OnScreen ().Last ().transform).Select (t => t.GetComponent<Button> ()).Where (b => b != null).ToList ();
	}

	// the views on screen, bottom first: GameView, then an open popup or the banner
	public static List<GameObject> OnScreen () {
		
		List<GameObject> views = new List<GameObject> ();
		foreach (string name in VIEWS) {
			GameObject view = GameObject.Find (name);
			bool shown = name == "GameView" || (name == "BannerView" ? view.transform.childCount > 0 : view.transform.localPosition.Equals (Vector3.zero));
			if (shown) {
				views.Add (view);
			}
		}
		return views;
	}

	// the button's own name, else its first enabled Text, else its sprite's name (read off the
	// pressed sprite where there is one, as a blinking button's own sprite comes and goes)
	public static string Label (Button button) {
		
		if (button.gameObject.name != "New Game Object") {
			return button.gameObject.name;
		}
		Text text = texts (button.transform).FirstOrDefault (t => t.gameObject != button.gameObject);
		if (text != null) {
			return text.text;
		}
		Sprite pressed = button.spriteState.pressedSprite;
		return pressed != null ? pressed.name.Substring (0, pressed.name.Length - "_on".Length) : button.image.sprite.name;
	}

	public static string Screen () {
		
		StringBuilder screen = new StringBuilder ();
		foreach (GameObject view in OnScreen ()) {
			screen.AppendLine ("[" + view.name + "] " + string.Join (" | ", texts (view.transform).Select (t => t.text.Replace ("\n", " "))));
			if (view.name == "GameView") {
				screen.AppendLine ("  reels: " + string.Join ("   ", Enumerable.Range (0, 3).Select (i => string.Join (" ", ReelRows (i)))));
			}
		}
		screen.AppendLine ("  buttons: " + string.Join (", ", Buttons ().Select (Label)));
		return screen.ToString ();
	}

	// the symbols a reel shows, top to bottom
	public static int[] ReelRows (int reel) {
		
		Transform t = GameObject.Find ("Reel_" + reel).transform;
		return Enumerable.Range (0, 3).Select (i => int.Parse (t.GetChild (i).GetComponent<Image> ().sprite.name.Substring ("item_".Length))).ToArray ();
	}

	static IEnumerable<Text> texts (Transform t) {
		
		return tree (t).Select (c => c.GetComponent<Text> ()).Where (text => text != null && text.enabled);
	}

	// t and all below it, depth first
	static IEnumerable<Transform> tree (Transform t) {
		
		yield return t;
		for (int i = 0; i < t.childCount; i++) {
			foreach (Transform child in tree (t.GetChild (i))) {
				yield return child;
			}
		}
	}
}
