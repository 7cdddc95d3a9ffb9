using UnityEngine;

public class IconRotater : MonoBehaviour {

	
	// Update is called once per frame
	void Update () {
		// Turns a fixed 0.2 degrees per frame, so speed follows frame rate.
		transform.Rotate(0, 0, 0.2f);
	}
}
