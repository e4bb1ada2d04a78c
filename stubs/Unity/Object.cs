// Stand-in for the Unity engine's scene objects (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform, RectTransform). No rendering and no layout: it keeps what
// the game's scripts set, and EngineHost runs their lifecycle the way the engine does.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// There is no == overload, so a destroyed object does not compare equal to null here, unlike
	/// Unity.
	/// </summary>
	public class Object {

		public string name;

		public static void Destroy (Object obj) {
			EngineHost.destroyLater (obj);
		}

		public static void DestroyImmediate (Object obj) {
			EngineHost.destroyNow (obj);
		}
	}

	public class GameObject : Object {

		internal readonly List<Component> components = new List<Component> ();
		internal bool isDestroyed;
		private bool active = true;

		public GameObject () : this ("New Game Object") {
		}

		public GameObject (string name) {
			this.name = name;
			transform = new RectTransform ();
			attach (transform);
			EngineHost.objects.Add (this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only Awake runs here; OnEnable and OnDisable are never called, unlike Unity, which calls
		/// them as objects become active or inactive.
		/// </summary>
		public void SetActive (bool value) {
			active = value;
			if (activeInHierarchy) {
				EngineHost.awakeTree (this);
			}
		}

		public T AddComponent<T> () where T : Component, new () {
			if (transform is T) {
				return (T)(Component)transform;
			}
			T component = new T ();
			attach (component);
			if (component is MonoBehaviour && activeInHierarchy) {
				EngineHost.awake ((MonoBehaviour)(Component)component);
			}
			return component;
		}

		public T GetComponent<T> () {
			foreach (Component component in components) {
				if (component is T) {
					return (T)(object)component;
				}
			}
			return default (T);
		}

		/// <summary>
		/// A name that no component has is skipped without a word, unlike Unity, which logs an
		/// error by default when no receiver is found.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (Component component in components.ToArray ()) {
				if (component is MonoBehaviour) {
					EngineHost.call (component, methodName, value);
				}
			}
		}

		public void SendMessageUpwards (string methodName, object value = null) {
			for (Transform t = transform; t != null; t = t.parent) {
				t.gameObject.SendMessage (methodName, value);
			}
		}

		public static GameObject Find (string name) {
			foreach (GameObject obj in EngineHost.objects) {
				if (obj.name == name && obj.activeInHierarchy) {
					return obj;
				}
			}
			return null;
		}

		private void attach (Component component) {
			component.gameObject = this;
			components.Add (component);
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public void SendMessageUpwards (string methodName, object value = null) {
			gameObject.SendMessageUpwards (methodName, value);
		}
	}

	public class Behaviour : Component {

		public bool enabled { get; set; } = true;

		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour {

		internal bool isAwake;
		internal bool isStarted;

		public void StartCoroutine (IEnumerator routine) {
			EngineHost.startCoroutine (this, routine);
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	public class Transform : Component {

		internal readonly List<Transform> children = new List<Transform> ();

		public Transform parent { get; private set; }

		public Vector3 localPosition { get; set; }

		public Vector3 localScale { get; set; } = Vector3.one;

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children [index];
		}

		// No world positions are kept, so worldPositionStays changes nothing here.
		public void SetParent (Transform parent, bool worldPositionStays = true) {
			if (this.parent != null) {
				this.parent.children.Remove (this);
			}
			this.parent = parent;
			if (parent != null) {
				parent.children.Add (this);
			}
		}

		public void SetAsLastSibling () {
			if (parent != null) {
				parent.children.Remove (this);
				parent.children.Add (this);
			}
		}
	}

	public class RectTransform : Transform {

		public Vector2 offsetMin { get; set; }

		public Vector2 offsetMax { get; set; }

		public Rect rect {
			get { return new Rect (offsetMin.x, offsetMin.y, offsetMax.x - offsetMin.x, offsetMax.y - offsetMin.y); }
		}
	}
}
