// Stand-in for Unity's Social API and the Play Games plug-in (a sign-in service, not rebuilt):
// a local record. Signing in always succeeds; what is reported is kept, and the UI calls log it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms {

	public class LocalUser {

		public bool authenticated { get; private set; }

		public void Authenticate (Action<bool> callback) {
			authenticated = true;
			callback (true);
		}

		internal void reset () {
			authenticated = false;
		}
	}
}

namespace UnityEngine {

	public static class Social {

		internal static readonly Dictionary<string, double> achievements = new Dictionary<string, double> ();
		internal static readonly Dictionary<string, long> scores = new Dictionary<string, long> ();

		public static LocalUser localUser { get; } = new LocalUser ();

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback) {
			if (localUser.authenticated) {
				achievements [achievementID] = progress;
			}
			callback (localUser.authenticated);
		}

		// a board keeps each player's best score
		public static void ReportScore (long score, string board, Action<bool> callback) {
			if (localUser.authenticated) {
				long best;
				scores [board] = scores.TryGetValue (board, out best) ? Math.Max (best, score) : score;
			}
			callback (localUser.authenticated);
		}

		public static void ShowAchievementsUI () {
			Debug.Log ("Achievements: " + string.Join (", ", achievements.Select (a => a.Key + " " + a.Value + "%")));
		}
	}
}

namespace GooglePlayGames {

	public class PlayGamesPlatform {

		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform ();

		public static void Activate () {
		}

		public void ShowLeaderboardUI (string board) {
			long score;
			Debug.Log ("Leaderboard " + board + ": " + (Social.scores.TryGetValue (board, out score) ? score.ToString () : "no score"));
		}
	}
}
