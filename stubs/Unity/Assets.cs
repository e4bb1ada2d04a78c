// Stand-in for the Unity engine's assets and storage: Resources, Sprite, Font, Texture2D, AudioClip,
// AudioSource, PlayerPrefs and WWW. No pixel work and no sound; PlayerPrefs is a file under the
// user's home folder, and WWW is a real HTTP GET.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine {

	public static class Resources {

		private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object> ();

		// the file Resources/path.* beside the program, or null where there is none
		public static T Load<T> (string path) where T : Object {
			string key = typeof (T).Name + ":" + path;
			Object asset;
			if (!loaded.TryGetValue (key, out asset)) {
				string folder = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path));
				string name = Path.GetFileName (path);
				string file = Directory.Exists (folder) ? Directory.GetFiles (folder, name + ".*").FirstOrDefault () : null;
				// Only Sprite and Font files are loaded; any other type gives null here, unlike
				// Unity, which also loads audio clips and other assets.
				if (file != null && typeof (T) == typeof (Sprite)) {
					Texture2D texture = new Texture2D (2, 2, TextureFormat.ARGB32, false);
					texture.LoadImage (File.ReadAllBytes (file));
					asset = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
				} else if (file != null && typeof (T) == typeof (Font)) {
					asset = new Font ();
				}
				if (asset != null) {
					asset.name = name;
				}
				loaded [key] = asset;
			}
			return (T)asset;
		}
	}

	public class Font : Object {
	}

	public class Sprite : Object {

		public Rect rect { get; private set; }

		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot) {
			return new Sprite { rect = rect, name = string.Empty };
		}
	}

	public enum TextureFormat {
		ARGB32
	}

	public class Texture2D : Object {

		private byte[] data = new byte[0];

		public Texture2D (int width, int height, TextureFormat format, bool mipmap) {
			this.width = width;
			this.height = height;
		}

		public int width { get; private set; }

		public int height { get; private set; }

		// takes the size from the PNG or JPEG header; the bytes are kept as they are
		public bool LoadImage (byte[] bytes) {
			if (bytes.Length > 24 && bytes [0] == 0x89 && bytes [1] == 'P') {
				width = bigEndian (bytes, 16, 4);
				height = bigEndian (bytes, 20, 4);
			} else if (bytes.Length > 4 && bytes [0] == 0xFF && bytes [1] == 0xD8) {
				int i = 2;
				while (i + 9 < bytes.Length && bytes [i] == 0xFF) {
					int marker = bytes [i + 1];
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC) {
						height = bigEndian (bytes, i + 5, 2);
						width = bigEndian (bytes, i + 7, 2);
						break;
					}
					i += 2 + bigEndian (bytes, i + 2, 2);
				}
			} else {
				return false;
			}
			data = bytes;
			return true;
		}

		/// <summary>
		/// Returns the bytes LoadImage kept, so a loaded JPEG comes back as JPEG, unlike Unity,
		/// which encodes the pixels to PNG.
		/// </summary>
		public byte[] EncodeToPNG () {
			return data;
		}

		public byte[] EncodeToJPG () {
			return data;
		}

		private static int bigEndian (byte[] bytes, int start, int count) {
			int value = 0;
			for (int i = 0; i < count; i++) {
				value = (value << 8) | bytes [start + i];
			}
			return value;
		}
	}

	public class AudioClip : Object {

		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream) {
			return new AudioClip { name = name };
		}
	}

	public class AudioSource : Behaviour {

		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool playOnAwake = true;

		public bool isPlaying { get; private set; }

		public void Play () {
			// isPlaying stays true until Stop, unlike Unity, where it turns false once a clip that
			// does not loop ends.
			isPlaying = true;
		}

		public void PlayDelayed (float delay) {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}

		/// <summary>
		/// Plays nothing here, unlike Unity, which plays the clip once.
		/// </summary>
		public void PlayOneShot (AudioClip clip, float volumeScale = 1) {
		}
	}

	// kept in a file under the user's home folder, so that it survives a restart
	public static class PlayerPrefs {

		private static string file {
			get { return Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), ".config", "unity3d", "PlayerPrefs.json"); }
		}

		public static string GetString (string key, string defaultValue = "") {
			string value;
			return load ().TryGetValue (key, out value) ? value : defaultValue;
		}

		/// <summary>
		/// Writes the file on every call, unlike Unity, which keeps changes in memory until Save or
		/// quit.
		/// </summary>
		public static void SetString (string key, string value) {
			Dictionary<string, string> prefs = load ();
			prefs [key] = value;
			save (prefs);
		}

		public static bool HasKey (string key) {
			return load ().ContainsKey (key);
		}

		public static void DeleteAll () {
			save (new Dictionary<string, string> ());
		}

		private static Dictionary<string, string> load () {
			return File.Exists (file) ? JsonSerializer.Deserialize<Dictionary<string, string>> (File.ReadAllText (file)) : new Dictionary<string, string> ();
		}

		private static void save (Dictionary<string, string> prefs) {
			Directory.CreateDirectory (Path.GetDirectoryName (file));
			File.WriteAllText (file, JsonSerializer.Serialize (prefs));
		}
	}

	// a real HTTP GET; HttpClient takes the proxy from http_proxy
	public class WWW {

		private static readonly HttpClient client = new HttpClient ();
		private readonly Task<byte[]> download;

		public WWW (string url) {
			download = client.GetByteArrayAsync (url);
		}

		public bool isDone { get { return download.IsCompleted; } }

		public byte[] bytes { get { return download.IsCompletedSuccessfully ? download.Result : new byte[0]; } }

		public string text { get { return Encoding.UTF8.GetString (bytes); } }

		public Texture2D texture {
			get {
				Texture2D texture = new Texture2D (2, 2, TextureFormat.ARGB32, false);
				texture.LoadImage (bytes);
				return texture;
			}
		}

		internal bool waitDone (float seconds) {
			((IAsyncResult)download).AsyncWaitHandle.WaitOne (TimeSpan.FromSeconds (seconds));
			return isDone;
		}
	}
}
