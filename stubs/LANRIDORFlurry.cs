// Stand-in for the analytics service's wrapper: it logs each event instead of sending it.
using UnityEngine;

public class LANRIDORFlurry : MonoBehaviour {
	public void pSetEventKeyVal(string key, string value) {
		Debug.Log("analytics " + key + ": " + value);
	}
}
