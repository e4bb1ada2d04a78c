using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

// PlayerPrefs that a player cannot read or edit: keys are stored hashed, values encrypted with AES;
// a value that is missing or does not decrypt reads as the default.
public static class SecurityPlayerPrefs {

	private const string SECRET = "x2345-prefs-4f1c9e7a2b";

	private static readonly byte[] key = SHA256.HashData (Encoding.UTF8.GetBytes (SECRET));

	public static string GetString (string name, string defaultValue) {
		
		string value = PlayerPrefs.GetString (hash (name), string.Empty);
		try {
			return decrypt (value);
		} catch (Exception) {
			return defaultValue;
		}
	}

	public static void SetString (string name, string value) {
		
		PlayerPrefs.SetString (hash (name), encrypt (value));
	}

	public static int GetInt (string name, int defaultValue) {
		
		int value;
		return int.TryParse (GetString (name, string.Empty), out value) ? value : defaultValue;
	}

	public static void SetInt (string name, int value) {
		
		SetString (name, value.ToString ());
	}

	static string hash (string name) {
		
		return Convert.ToHexString (SHA256.HashData (Encoding.UTF8.GetBytes (SECRET + name)));
	}

	// a random IV before the cipher text, so that equal values do not look alike
	static string encrypt (string value) {
		
		using (Aes aes = Aes.Create ()) {
			aes.Key = key;
			byte[] cipher = aes.EncryptCbc (Encoding.UTF8.GetBytes (value), aes.IV);
			byte[] stored = new byte[aes.IV.Length + cipher.Length];
			aes.IV.CopyTo (stored, 0);
			cipher.CopyTo (stored, aes.IV.Length);
			return Convert.ToBase64String (stored);
		}
	}

	static string decrypt (string value) {
		
		byte[] stored = Convert.FromBase64String (value);
		using (Aes aes = Aes.Create ()) {
			aes.Key = key;
			byte[] plain = aes.DecryptCbc (stored.AsSpan (16), stored.AsSpan (0, 16));
			return Encoding.UTF8.GetString (plain);
		}
	}
}
