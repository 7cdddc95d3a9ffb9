using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// StartFade shows the Image on this object at full alpha, which then fades out over a second.
/// </summary>
public class FadeRed : MonoBehaviour {
	Image image;

	void Awake(){
		image = GetComponent<Image>();
	}

	public void StartFade(){
		image.enabled = true;
		image.color = new Color(image.color.r, image.color.g, image.color.b, 1);
	}

	void Update(){
		if (image.color.a > 0) {
			image.color = new Color(image.color.r, image.color.g, image.color.b, image.color.a - Time.deltaTime);
		}
	}
}
