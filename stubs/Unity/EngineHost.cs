// Stand-in for the Unity engine's own player loop (not Unity API): the host advances the scene
// one frame at a time, sends OnApplicationPause, and clears the scene. Scripts' Awake, Start,
// Update, coroutines and messages run here as the engine runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	public static class EngineHost {

		private class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double resumeAt;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		private static readonly List<Routine> routines = new List<Routine> ();
		private static readonly List<Object> toDestroy = new List<Object> ();
		private static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo> ();
		private static int frame;
		private static double clock;

		// One frame of deltaTime seconds: pending Start, Update, coroutines, then what Destroy marked goes.
		public static void RunFrame (float deltaTime) {
			frame++;
			clock += deltaTime;
			Time.deltaTime = deltaTime;
			Time.time = (float)clock;

			foreach (MonoBehaviour behaviour in behaviours ()) {
				if (!behaviour.isStarted && behaviour.isAwake && behaviour.isActiveAndEnabled) {
					behaviour.isStarted = true;
					call (behaviour, "Start", null);
				}
			}
			foreach (MonoBehaviour behaviour in behaviours ()) {
				if (behaviour.isStarted && behaviour.isActiveAndEnabled && !behaviour.gameObject.isDestroyed) {
					call (behaviour, "Update", null);
				}
			}
			foreach (Routine routine in routines.ToArray ()) {
				if (routine.owner.gameObject.isDestroyed) {
					routines.Remove (routine);
				} else if (isReady (routine, deltaTime) && !step (routine)) {
					routines.Remove (routine);
				}
			}
			foreach (Object obj in toDestroy.ToArray ()) {
				destroyNow (obj);
			}
			toDestroy.Clear ();
		}

		public static void SendApplicationPause (bool paused) {
			foreach (MonoBehaviour behaviour in behaviours ()) {
				if (behaviour.isActiveAndEnabled) {
					call (behaviour, "OnApplicationPause", paused);
				}
			}
		}

		// as a fresh start of the player: no objects, and the plug-ins not yet connected
		public static void ClearScene () {
			TapjoyUnity.Tapjoy.reset ();
			UnityEngine.Advertisements.Advertisement.reset ();
			Social.localUser.reset ();
			objects.Clear ();
			routines.Clear ();
			toDestroy.Clear ();
		}

		internal static void awake (MonoBehaviour behaviour) {
			behaviour.isAwake = true;
			call (behaviour, "Awake", null);
		}

		internal static void awakeTree (GameObject obj) {
			if (!obj.activeSelf) {
				return;
			}
			foreach (Component component in obj.components.ToArray ()) {
				if (component is MonoBehaviour && !((MonoBehaviour)component).isAwake) {
					awake ((MonoBehaviour)component);
				}
			}
			foreach (Transform child in obj.transform.children.ToArray ()) {
				awakeTree (child.gameObject);
			}
		}

		internal static void startCoroutine (MonoBehaviour owner, IEnumerator body) {
			Routine routine = new Routine { owner = owner, body = body };
			if (step (routine)) {
				routines.Add (routine);
			}
		}

		internal static void destroyLater (Object obj) {
			if (obj != null) {
				toDestroy.Add (obj);
			}
		}

		internal static void destroyNow (Object obj) {
			if (obj is GameObject) {
				GameObject gameObject = (GameObject)obj;
				foreach (Transform child in gameObject.transform.children.ToArray ()) {
					destroyNow (child.gameObject);
				}
				gameObject.transform.SetParent (null);
				gameObject.isDestroyed = true;
				objects.Remove (gameObject);
			} else if (obj is Component) {
				((Component)obj).gameObject.components.Remove ((Component)obj);
			}
		}

		// Calls the method of that name, private ones too, with the value where it takes one.
		internal static void call (Component target, string methodName, object value) {
			Tuple<Type, string> key = Tuple.Create (target.GetType (), methodName);
			MethodInfo method;
			if (!methods.TryGetValue (key, out method)) {
				method = target.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods [key] = method;
			}
			if (method == null) {
				return;
			}
			try {
				method.Invoke (target, method.GetParameters ().Length == 0 ? null : new object[] { value });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}

		private static List<MonoBehaviour> behaviours () {
			return objects.ToArray ().SelectMany (obj => obj.components.ToArray ()).OfType<MonoBehaviour> ().ToList ();
		}

		private static bool isReady (Routine routine, float deltaTime) {
			if (routine.frame == frame) {
				return false;
			}
			object wait = routine.body.Current;
			if (wait is WaitForSeconds) {
				return clock + 1e-6 >= routine.resumeAt;
			}
			if (wait is WWW) {
				// a frame that waits for a download lasts its length in real time, as on a device
				return ((WWW)wait).waitDone (deltaTime);
			}
			return true;
		}

		private static bool step (Routine routine) {
			routine.frame = frame;
			if (!routine.body.MoveNext ()) {
				return false;
			}
			if (routine.body.Current is WaitForSeconds) {
				routine.resumeAt = clock + ((WaitForSeconds)routine.body.Current).seconds;
			}
			return true;
		}
	}
}
