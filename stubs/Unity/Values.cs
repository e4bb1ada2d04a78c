// Stand-in for the Unity engine's value types and static services (vectors, colours, Mathf,
// Random, Debug, Screen, Camera, Physics, Application, Time): plain values, no rendering.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine {

	public struct Vector2 {

		public float x;
		public float y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {

		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y) : this (x, y, 0) {
		}

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }

		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }

		public static Vector3 operator * (Vector3 v, float d) {
			return new Vector3 (v.x * d, v.y * d, v.z * d);
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}
	}

	public struct Color {

		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b) : this (r, g, b, 1) {
		}

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color (1, 0, 0); } }

		public static Color white { get { return new Color (1, 1, 1); } }

		public static Color black { get { return new Color (0, 0, 0); } }
	}

	public struct Rect {

		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public Vector2 size { get { return new Vector2 (width, height); } }
	}

	public static class Mathf {

		public static int Min (int a, int b) {
			return Math.Min (a, b);
		}

		public static float Min (float a, float b) {
			return Math.Min (a, b);
		}

		/// <summary>
		/// An empty array throws here, unlike Unity, which returns 0.
		/// </summary>
		public static int Min (params int[] values) {
			int min = values [0];
			foreach (int value in values) {
				min = Math.Min (min, value);
			}
			return min;
		}

		public static float Max (float a, float b) {
			return Math.Max (a, b);
		}

		public static int Abs (int value) {
			return Math.Abs (value);
		}

		public static float Abs (float value) {
			return Math.Abs (value);
		}
	}

	public static class Random {

		private static System.Random random = new System.Random ();

		public static void InitState (int seed) {
			random = new System.Random (seed);
		}

		// the upper bound is left out, as the engine's integer Range does
		public static int Range (int min, int max) {
			return max <= min ? min : random.Next (min, max);
		}
	}

	public static class Debug {

		public static void Log (object message) {
			Console.WriteLine (message);
		}

		public static void LogWarning (object message) {
			Console.WriteLine ("Warning: " + message);
		}

		public static void LogError (object message) {
			Console.WriteLine ("Error: " + message);
		}
	}

	// a phone held upright
	public static class Screen {

		public static int width { get { return 640; } }

		public static int height { get { return 1136; } }
	}

	public class Camera : Behaviour {

		public float orthographicSize;

		/// <summary>
		/// Takes the first active, enabled camera of any tag, unlike Unity, which looks for one
		/// tagged MainCamera.
		/// </summary>
		public static Camera main {
			get {
				foreach (GameObject obj in EngineHost.objects) {
					Camera camera = obj.GetComponent<Camera> ();
					if (camera != null && camera.isActiveAndEnabled) {
						return camera;
					}
				}
				return null;
			}
		}
	}

	public static class Physics {

		/// <summary>
		/// Starts at zero here, unlike Unity, where gravity defaults to 9.81 downward.
		/// </summary>
		public static Vector3 gravity { get; set; }
	}

	public static class Time {

		public static float deltaTime { get; internal set; }

		public static float time { get; internal set; }

		public static float fixedDeltaTime { get; set; } = 0.02f;
	}

	public static class Application {

		public static int targetFrameRate { get; set; }

		/// <summary>
		/// Always Android here, unlike Unity, which reports the platform it is running on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		// the language of the machine's culture, by its English name ("Chinese (Simplified)" is ChineseSimplified)
		public static SystemLanguage systemLanguage {
			get {
				CultureInfo culture = CultureInfo.CurrentUICulture;
				while (!culture.IsNeutralCulture && culture.Parent != culture && culture.Parent.Name != string.Empty) {
					culture = culture.Parent;
				}
				SystemLanguage language;
				string name = culture.EnglishName.Replace (" ", string.Empty).Replace ("(", string.Empty).Replace (")", string.Empty);
				return Enum.TryParse (name, out language) ? language : SystemLanguage.Unknown;
			}
		}

		public static string temporaryCachePath {
			get { return Directory.CreateDirectory (Path.Combine (Path.GetTempPath (), "unity-cache")).FullName; }
		}

		/// <summary>
		/// Only logs the URL here, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL (string url) {
			Debug.Log ("OpenURL: " + url);
		}
	}

	public enum RuntimePlatform {
		Android,
		IPhonePlayer
	}

	public enum SystemLanguage {
		Arabic,
		Chinese,
		English,
		French,
		German,
		Indonesian,
		Italian,
		Japanese,
		Korean,
		Portuguese,
		Russian,
		Spanish,
		Thai,
		Turkish,
		Vietnamese,
		ChineseSimplified,
		ChineseTraditional,
		Unknown
	}

	public enum TextAnchor {
		MiddleLeft,
		MiddleCenter,
		MiddleRight
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	public class WaitForSeconds {

		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
