using System;
using UnityEngine;

// The start: builds the scene, then reads one command a line (a button's label, or pause / resume)
// and shows the screen after about ten seconds of game time.
public static class Program {

	const float SECONDS = 10;

	public static void Main () {
		
		Scene.Build ();
		Scene.Run (SECONDS);
		Console.Write (Scene.Screen ());
		
		string command;
		while ((command = Console.ReadLine ()) != null) {
			command = command.Trim ();
			if (command.Length == 0) {
				continue;
			}
			Console.WriteLine ("> " + command);
			try {
				if (command == "pause" || command == "resume") {
					EngineHost.SendApplicationPause (command == "pause");
				} else {
					string message = Scene.Tap (command);
					if (message != null) {
						Console.WriteLine (message);
					}
				}
				Scene.Run (SECONDS);
			} catch (Exception e) {
				Debug.LogError (e);
			}
			Console.Write (Scene.Screen ());
		}
	}
}
