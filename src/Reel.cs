using System.Collections;
using UnityEngine;
using UnityEngine.UI;

// One reel: a strip of symbols, three of them shown (top, middle, bottom). It spins one symbol a
// step, brakes onto a given index, and tells Game through onReelBroke and onReelStopped.
public class Reel : MonoBehaviour {

	private const float STEP_TIME = 0.03f;
	private const int MIN_STEPS = 5;

	private int tag;
	private int[] items;
	private int index;

	private GameObject[] rows;

	private bool isSpinning;
	private int steps;				// steps left while braking, 0 while not
	private float timer;

	public void initReel (int tag, int[] items, int index) {
		
		this.tag = tag;
		this.items = items;
		this.index = index;
		
		rows = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			rows [i] = new GameObject ();
			rows [i].AddComponent<Image> ();
			rows [i].transform.SetParent (this.transform, false);
			rows [i].transform.localPosition = new Vector3 (0, (1 - i) * 100, 0);
		}
		
		showItems ();
	}

	public void spinReel (float delay) {
		
		StartCoroutine (startSpin (delay));
	}

	public void stopReel (float delay, int index) {
		
		StartCoroutine (brake (delay, index));
	}

	public void startAdjust (int n) {
		
		move (n);
		SendMessageUpwards ("onReelAdjusted", tag);
	}

	public void runEffect (int row) {
		
		StartCoroutine (pulse (rows [row + 1]));
	}

	IEnumerator startSpin (float delay) {
		
		yield return new WaitForSeconds (delay);
		
		timer = 0;
		isSpinning = true;
	}

	IEnumerator brake (float delay, int index) {
		
		yield return new WaitForSeconds (delay);
		
		// steps to land with index in the middle, a few at least
		int n = ((this.index - index) % items.Length + items.Length) % items.Length;
		if (n < MIN_STEPS) {
			n += items.Length;
		}
		
		steps = n;
		SendMessageUpwards ("onReelBroke", n * 10 + tag);
	}

	IEnumerator pulse (GameObject row) {
		
		for (float t = 0; t < 0.4f; t += Time.deltaTime) {
			row.transform.localScale = Vector3.one * (1 + 0.2f * (1 - Mathf.Abs (t / 0.2f - 1)));
			yield return null;
		}
		
		row.transform.localScale = Vector3.one;
	}

	void Update () {
		
		if (!isSpinning) {
			return;
		}
		
		timer += Time.deltaTime;
		
		while (isSpinning && timer >= STEP_TIME) {
			
			timer -= STEP_TIME;
			move (1);
			
			if (steps > 0) {
				steps--;
				if (steps == 0) {
					isSpinning = false;
					SendMessageUpwards ("onReelStopped", tag);
				}
			}
		}
	}

	// the strip moves down n symbols: the shown index becomes index - n
	void move (int n) {
		
		index = ((index - n) % items.Length + items.Length) % items.Length;
		showItems ();
	}

	void showItems () {
		
		for (int i = 0; i < 3; i++) {
			int item = items [(index + i - 1 + items.Length) % items.Length];
			rows [i].GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/item_" + item);
		}
	}
}
