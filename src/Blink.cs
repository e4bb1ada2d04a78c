/*
 * Swaps a button's Image between the sprite it had at Awake and the one startBlink loads, every
 * half second of frame time while blinking; pauseBlink stops the swaps and puts the button's own
 * sprite back.
 */
using UnityEngine;
using UnityEngine.UI;

// A button that switches between its own sprite and another, while Game lets it.
public class Blink : MonoBehaviour {

	private const float INTERVAL = 0.5f;

	private Sprite ownSprite;
	private Sprite blinkSprite;

	private bool isBlink;
	private float timer;

	void Awake () {
		
		ownSprite = this.GetComponent<Image> ().sprite;
	}

	public void startBlink (string sprite) {
		
		blinkSprite = Resources.Load<Sprite> (sprite);
		resumeBlink ();
	}

	public void pauseBlink () {
		
		isBlink = false;
		this.GetComponent<Image> ().sprite = ownSprite;
	}

	public void resumeBlink () {
		
		isBlink = true;
	}

	void Update () {
		
		if (!isBlink) {
			return;
		}
		
		timer += Time.deltaTime;
		// The timer is not reset by pauseBlink, so the first swap after resumeBlink can come
		// early.
		if (timer >= INTERVAL) {
			timer = 0;
			Image image = this.GetComponent<Image> ();
			image.sprite = (image.sprite == ownSprite) ? blinkSprite : ownSprite;
		}
	}
}
