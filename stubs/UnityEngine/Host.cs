// Stand-in for the Unity player's frame loop; not part of Unity's API. A frame: Awake for every new
// script (all before any Start), Start, then while timeScale > 0 FixedUpdate and the trigger
// messages, then Update, the animations and the coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> toAwake = new List<MonoBehaviour>(), toStart = new List<MonoBehaviour>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float wait)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Destroys the scene, as loading a new one does.</summary>
		public static void Clear() {
			objects.ToList().ForEach(Object.Destroy);
			toAwake.Clear();
			toStart.Clear();
			routines.Clear();
			touching.Clear();
			Time.timeScale = 1;
			Time.time = 0;
		}

		public static void Run(float seconds) {
			for (int i = (int)Math.Round(seconds / Time.fixedDeltaTime); i > 0; i--) {
				Frame();
			}
		}

		public static void Frame() {
			List<MonoBehaviour> ready = toAwake.FindAll(b => b.gameObject.activeInHierarchy);
			toAwake.RemoveAll(ready.Contains);
			ready.ForEach(b => Call(b, "Awake", null));
			toStart.AddRange(ready);
			ready = toStart.FindAll(b => b.enabled && b.gameObject.activeInHierarchy);
			toStart.RemoveAll(ready.Contains);
			foreach (MonoBehaviour b in ready) {
				b.started = true;
				Call(b, "Start", null);
			}
			if (Time.timeScale > 0) {
				// FixedUpdate runs exactly once per frame here, while Unity runs it zero or more
				// times per frame depending on elapsed time.
				Send("FixedUpdate");
				Triggers();
			}
			Send("Update");
			All<Animation>().ForEach(a => a.Tick());
			for (int i = 0; i < routines.Count; i++) {
				var r = routines[i];
				r.wait -= Time.deltaTime;
				if (r.owner == null || r.wait <= 1e-4f && !Step(ref r)) {
					routines.RemoveAt(i--);
				} else {
					routines[i] = r;
				}
			}
			Time.time += Time.deltaTime;
		}

		/// <summary>The components of type T on live, active objects.</summary>
		internal static List<T> All<T>() {
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToList();
		}

		internal static void Added(MonoBehaviour b) {
			toAwake.Add(b);
		}

		internal static void Send(string message) {
			foreach (MonoBehaviour b in All<MonoBehaviour>()) {
				if (b != null && b.enabled && b.started && b.gameObject.activeInHierarchy) {
					Call(b, message, null);
				}
			}
		}

		/// <summary>Calls the named method, private ones too; an error is logged and play goes on.</summary>
		internal static void Call(MonoBehaviour b, string name, object arg) {
			if (!methods.TryGetValue((b.GetType(), name), out MethodInfo m)) {
				m = methods[(b.GetType(), name)] = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			try {
				m?.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException);
			}
		}

		static void Triggers() {
			List<BoxCollider> boxes = All<BoxCollider>().FindAll(c => c.enabled);
			var now = new HashSet<(BoxCollider, BoxCollider)>();
			foreach (BoxCollider t in boxes.FindAll(c => c.isTrigger)) {
				foreach (BoxCollider c in boxes) {
					if (t != null && c != null && c.gameObject != t.gameObject && t.Overlaps(c)) {
						now.Add((t, c));
						// Only OnTriggerStay and OnTriggerExit are sent, only to the trigger's own
						// object, and no Rigidbody is needed. Unity also sends OnTriggerEnter on
						// first contact, delivers the messages to the other collider's object too,
						// and needs a Rigidbody on one of the two.
						t.gameObject.SendMessage("OnTriggerStay", c);
					}
				}
			}
			foreach (var (t, c) in touching) {
				if (!now.Contains((t, c)) && t != null && c != null) {
					t.gameObject.SendMessage("OnTriggerExit", c);
				}
			}
			touching = now;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			var r = (owner, routine, 0f);
			if (Step(ref r)) {
				routines.Add(r);
			}
		}

		static bool Step(ref (MonoBehaviour owner, IEnumerator routine, float wait) r) {
			if (!r.routine.MoveNext()) {
				return false;
			}
			r.wait = r.routine.Current is WaitForSeconds w ? w.seconds : 0;
			return true;
		}
	}
}
