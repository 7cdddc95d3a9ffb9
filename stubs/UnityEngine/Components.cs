// Stand-in for Unity's rendering, animation and sound components: only what src/ and the start
// call. Nothing is drawn or heard; sounds are logged.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Texture : Object {
	}

	public class Sprite : Object {
	}

	public class Material : Object {
		public Color color = new Color(1, 1, 1);
		public Texture mainTexture;

		public Material() {
		}

		public Material(Material source) {
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
		}
	}

	public class Renderer : Component {
		public Material sharedMaterial;
		Material own;

		/// <summary>The renderer's own copy of sharedMaterial, made once.</summary>
		public Material material {
			get {
				if (own == null) {
					own = sharedMaterial == null ? new Material() : new Material(sharedMaterial);
					sharedMaterial = own;
				}
				return own;
			}
		}
	}

	public class AnimationState {
		public string name;
		public float speed = 1;
		public float time;
		public float length;
		public bool enabled;
	}

	public class Animation : Behaviour, IEnumerable {
		readonly List<AnimationState> states = new List<AnimationState>();

		/// <summary>The stand-in's way to give the object a clip of that length.</summary>
		public void AddClip(string name, float length) {
			states.Add(new AnimationState { name = name, length = length });
		}

		public bool IsPlaying(string name) {
			return states.Exists(s => s.name == name && s.enabled);
		}

		/// <summary>Starts the clip and stops the others; a clip that already plays goes on.</summary>
		public void Play(string name) {
			foreach (AnimationState s in states) {
				if (s.name != name) {
					s.enabled = false;
				} else if (!s.enabled) {
					s.enabled = true;
					s.time = 0;
				}
			}
		}

		public void CrossFade(string name) {
			Play(name);
		}

		public void Stop(string name) {
			states.ForEach(s => s.enabled &= s.name != name);
		}

		internal void Tick() {
			foreach (AnimationState s in states) {
				s.time += Time.deltaTime * s.speed;
				s.enabled &= s.time < s.length;
			}
		}

		public IEnumerator GetEnumerator() {
			return states.GetEnumerator();
		}
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
			Debug.Log("sound " + gameObject.name);
		}
	}

	public class GUITexture : Behaviour {
		public Color color;
	}
}
