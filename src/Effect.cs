using System.Collections;
using UnityEngine;
using UnityEngine.UI;

// A reel cover that flashes another sprite for a while after a big win.
public class Effect : MonoBehaviour {

	private const float DURATION = 2.0f;
	private const float INTERVAL = 0.2f;

	private Sprite ownSprite;

	void Awake () {
		
		ownSprite = this.GetComponent<Image> ().sprite;
	}

	public void runEffect (string sprite) {
		
		StartCoroutine (flash (Resources.Load<Sprite> (sprite)));
	}

	IEnumerator flash (Sprite sprite) {
		
		Image image = this.GetComponent<Image> ();
		
		for (float t = 0; t < DURATION; t += INTERVAL) {
			image.sprite = (image.sprite == ownSprite) ? sprite : ownSprite;
			yield return new WaitForSeconds (INTERVAL);
		}
		
		image.sprite = ownSprite;
	}
}
