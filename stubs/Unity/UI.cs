// Stand-in for Unity's UI (UnityEngine.UI) and UnityEngine.Events: the components keep what the
// game's scripts set, and a button's onClick runs its listeners when the host taps it. No drawing.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events {

	public delegate void UnityAction ();

	public class UnityEvent {

		private readonly List<UnityAction> listeners = new List<UnityAction> ();

		public void AddListener (UnityAction call) {
			listeners.Add (call);
		}

		public void Invoke () {
			foreach (UnityAction call in listeners.ToArray ()) {
				call ();
			}
		}
	}
}

namespace UnityEngine.UI {

	public class CanvasRenderer {

		public Color color { get; private set; } = Color.white;

		public void SetColor (Color color) {
			this.color = color;
		}
	}

	public class Graphic : MonoBehaviour {

		public Color color = Color.white;

		public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer ();
	}

	public class Image : Graphic {

		public Sprite sprite;

		// the rect takes the sprite's size
		public void SetNativeSize () {
			// Here the offsets are set around the anchors, which leaves the anchors as they are
			// and centres the rect on them, unlike Unity, which keeps the position and sets the
			// size through sizeDelta.
			if (sprite != null) {
				RectTransform rt = (RectTransform)transform;
				rt.offsetMin = new Vector2 (-sprite.rect.width / 2, -sprite.rect.height / 2);
				rt.offsetMax = new Vector2 (sprite.rect.width / 2, sprite.rect.height / 2);
			}
		}
	}

	public class Text : Graphic {

		public string text;
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
	}

	public class Outline : MonoBehaviour {

		public Color effectColor;
	}

	public class Mask : MonoBehaviour {

		public bool showMaskGraphic;
	}

	public struct SpriteState {

		public Sprite pressedSprite;
	}

	public class Selectable : MonoBehaviour {

		public enum Transition {
			None,
			SpriteSwap
		}

		public Image image;
		public bool interactable = true;
		public Transition transition;
		public SpriteState spriteState;
	}

	public class Button : Selectable {

		public UnityEvent onClick { get; } = new UnityEvent ();
	}
}
