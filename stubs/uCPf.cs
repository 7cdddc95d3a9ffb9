// Stand-in for uCPf, a colour-picker asset: only the members that src/ calls. Nothing is drawn.
using UnityEngine;

namespace uCPf {
	public class GradationUI : MonoBehaviour {
		public Color[] colors = new Color[4];

		/// <summary>Where the asset redraws its UI mesh; the stand-in has nothing to draw.</summary>
		public void UpdateColors() {
		}
	}

	public class ColorPicker : MonoBehaviour {
		public Color color;
	}
}
