/*
 * Shows an integer in its Text with thousands separators. SetNumberWithAnimation steps the shown
 * value from the last number to the new one over one second of frames and plays the clip from
 * SetAudio when the isSound pref is true. It then sends onNumberAnimationEnded upwards, one frame
 * later when the value is unchanged.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

// A credit counter: shows a number, or counts up (or down) to it and then tells Game through
// onNumberAnimationEnded.
public class Number : MonoBehaviour {

	private const float DURATION = 1.0f;

	private int number;

	private AudioSource audioSource;
	private AudioClip audioClip;

	public void SetNumber (int n) {
		
		number = n;
		show (n);
	}

	public void SetAudio (AudioSource source, AudioClip clip) {
		
		audioSource = source;
		audioClip = clip;
	}

	public void SetNumberWithAnimation (int n) {
		
		StartCoroutine (countTo (n));
	}

	IEnumerator countTo (int n) {
		
		int from = number;
		// The target is stored at once, so a second call made mid-count starts from this target,
		// not from the value on screen.
		number = n;
		
		if (from == n) {
			yield return null;
		} else {
			
			if (bool.Parse (SecurityPlayerPrefs.GetString ("isSound", true.ToString ()))) {
				audioSource.PlayOneShot (audioClip);
			}
			
			for (float t = 0; t < DURATION; t += Time.deltaTime) {
				show (from + (int)((number - from) * t / DURATION));
				yield return null;
			}
		}
		
		show (number);
		SendMessageUpwards ("onNumberAnimationEnded");
	}

	void show (int n) {
		
		this.GetComponent<Text> ().text = string.Format ("{0:#,###0}", n);
	}
}
