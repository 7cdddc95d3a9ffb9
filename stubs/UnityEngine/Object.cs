// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Transform): only
// what src/ and the start call. It is no engine; Host.cs runs the frames.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public string name;

		static bool Alive(Object o) {
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) {
			return Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		/// <summary>
		/// Takes effect at once: the object leaves Host's list and compares equal to null within
		/// the same frame, whereas Unity destroys it after the current update loop.
		/// </summary>
		public static void Destroy(Object obj) {
			if (obj is GameObject g) {
				foreach (GameObject child in Host.objects.FindAll(o => o.transform.parent == g.transform)) {
					Destroy(child);
				}
				foreach (Component c in g.components) {
					c.destroyed = true;
				}
				Host.objects.Remove(g);
			} else if (obj is Component c) {
				c.gameObject.components.Remove(c);
			}
			obj.destroyed = true;
		}

		public static T FindObjectOfType<T>() where T : Object {
			return Host.All<Component>().OfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.objects.Add(this);
		}

		public bool activeSelf {
			get { return active; }
		}

		internal bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			// Only flips the flag. Unity would call Awake on a script not yet awoken as its object
			// becomes active, while here that waits for the next Host.Frame.
			active = value;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour b) {
				Host.Added(b);
			}
			return c;
		}

		public static GameObject Find(string name) {
			return Host.objects.Find(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Host.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}

		/// <summary>Calls the method on every script of this object that has it; the start clicks buttons so.</summary>
		public void SendMessage(string methodName, object value) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) {
				Host.Call(b, methodName, value);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public bool CompareTag(string tag) {
			return gameObject.tag == tag;
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(IEnumerator routine) {
			Host.StartCoroutine(this, routine);
		}
	}

	public class Transform : Component {
		/// <summary>
		/// Assigning this keeps localPosition, so the world position moves, unlike Unity's parent
		/// setter, which keeps the world position.
		/// </summary>
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 forward {
			get { return rotation * new Vector3(0, 0, 1); }
		}

		public void Rotate(Vector3 eulers) {
			localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
		}

		public void Rotate(float x, float y, float z) {
			Rotate(new Vector3(x, y, z));
		}

		public void Translate(Vector3 translation) {
			position = position + rotation * translation;
		}
	}
}
