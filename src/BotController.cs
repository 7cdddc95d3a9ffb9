using UnityEngine;

/// <summary>
/// An animal's health and temper. Attacks take health from it; at 0 or less the animal is removed.
/// </summary>
public class BotController : MonoBehaviour {
	public float healthCurrent;
	public bool agressive;

	void Update(){
		if (healthCurrent <= 0) {
			Destroy(gameObject);
		}
	}
}
