// Stand-in for Unity's UI components: only the members that src/ calls. Nothing is drawn.
namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);
		public float fillAmount = 1;
		public bool raycastTarget = true;
	}

	public class Text : Behaviour {
		public string text;
	}

	public class Button : Behaviour {
	}
}
