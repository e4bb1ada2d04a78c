using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Plays the game as example/ does: a fresh home folder (so prefs start empty), the scene built by
// Scene, taps on the screen, and the log caught. Cross-promotion requests go to CrossPort.
public abstract class Play : IDisposable {

	protected static readonly int CrossPort;

	private readonly TextWriter console = Console.Out;
	private readonly StringWriter log = new StringWriter ();

	static Play () {
		TcpListener probe = new TcpListener (IPAddress.Loopback, 0);
		probe.Start ();
		CrossPort = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop ();
		Environment.SetEnvironmentVariable ("http_proxy", "http://127.0.0.1:" + CrossPort);
		Environment.SetEnvironmentVariable ("HOME", Directory.CreateTempSubdirectory ().FullName);
	}

	protected Play () {
		PlayerPrefs.DeleteAll ();
		foreach (string file in Directory.GetFiles (Application.temporaryCachePath)) {
			File.Delete (file);
		}
		Console.SetOut (log);
	}

	public void Dispose () {
		Console.SetOut (console);
	}

	protected string Log { get { return log.ToString (); } }

	protected static string PrefsFile {
		get { return Path.Combine (Environment.GetEnvironmentVariable ("HOME"), ".config/unity3d/PlayerPrefs.json"); }
	}

	protected static string Screen { get { return Scene.Screen (); } }

	protected static void Launch (int seed = 1) {
		UnityEngine.Random.InitState (seed);
		Scene.Build ();
		Scene.Run (10);
	}

	protected static void Tap (string label, float seconds = 10) {
		Assert.Null (Scene.Tap (label));
		Scene.Run (seconds);
	}

	// Game's own state, where the screen does not show it
	protected static T Field<T> (string name) {
		return (T)typeof (Game).GetField (name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue (Scene.root.GetComponent<Game> ());
	}

	// the number that GameView shows above a title such as CREDITS
	protected static int Shows (string title) {
		string line = Screen.Split ('\n') [0];
		string[] texts = line.Substring (0, line.IndexOf (" | " + title)).Split (" | ");
		return int.Parse (texts [texts.Length - 1].Replace (",", ""));
	}

	// a cross-promotion server whose catalog holds these games
	protected static CrossServer StartCrossServer (params string[] games) {
		DirectoryInfo folder = Directory.CreateTempSubdirectory ();
		File.WriteAllLines (Path.Combine (folder.FullName, "catalog.txt"), games);
		folder.CreateSubdirectory ("banners");
		foreach (string file in Directory.GetFiles (Path.Combine (AppContext.BaseDirectory, "banners"))) {
			File.Copy (file, Path.Combine (folder.FullName, "banners", Path.GetFileName (file)));
		}
		CrossServer server = new CrossServer (CrossPort, folder.FullName);
		server.Start ();
		return server;
	}

	protected static bool Shown (string view) {
		return Scene.OnScreen ().Exists (v => v.name == view);
	}
}
