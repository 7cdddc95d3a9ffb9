using UnityEngine;

public class RenderColor: MonoBehaviour {

	private Renderer _renderer;

	/// <summary>
	/// Which Material will be used: Renderer's Sharedmaterial or Material
	/// </summary>
	public bool useSharedMaterial=true;

	/// <summary>
	/// Renderer's color
	/// </summary>
	public Color color {
		get {
			// Reading the shared material's colour reflects a value common to every renderer using
			// it.
			if (useSharedMaterial && _renderer.sharedMaterial != null) {
				return _renderer.sharedMaterial.color;
			}
			else {
				return _renderer.material.color;
			}
		}

		set {
			
			// Writes made before Awake are ignored.
			if (_renderer==null) return;
			
			// Falls back to the per-instance material when there is no shared material.
			if (useSharedMaterial && _renderer.sharedMaterial != null) {
				_renderer.sharedMaterial.color = value;
			}
			else {
				// Accessing material gives this renderer its own material instance, so other
				// renderers keep their colour.
				_renderer.material.color = value;
			}
		}
	}

	void Awake()
	{
		_renderer=GetComponent<Renderer>();
	}
}
