using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Flashes its bar's Image the given number of times, red then white for a quarter second each.
/// </summary>
public class fadeStats : MonoBehaviour {
	public int flashes;
	Image image;
	float t;

	void Awake(){
		image = GetComponent<Image>();
	}

	void Update(){
		if (flashes > 0) {
			t += Time.deltaTime;
			image.color = t < 0.25f ? Color.red : new Color(1, 1, 1);
			if (t >= 0.5f) {
				t = 0;
				flashes--;
			}
		}
	}
}
