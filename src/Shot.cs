/*
 * Fires a hitscan shot from 0.25 units ahead of this object, jittered by up to OFFSET on each
 * axis. A hit within 100 units shows Bullet, and Update hides it again after 0.5 seconds. Hits on
 * colliders tagged Animal take Damage off that object's BotController health.
 */
using UnityEngine;

public class Shot : MonoBehaviour {
	public float OFFSET;
	public float Damage;
	public GameObject Bullet;
	public float timeAttack;
	public bool isParticlePlay;

	// Use this for initialization
	void Start () {
		timeAttack = 0.5f;
	}
	
	// Update is called once per frame
	void Update () {
		if(isParticlePlay){
			// Unscaled time keeps this countdown running even while timeScale is zero.
			timeAttack -= Time.unscaledDeltaTime;
		}
		// The timer resets to 0.5 whenever it expires.
		if(timeAttack <= 0){
			Bullet.SetActive(false);
			isParticlePlay = false;
			timeAttack = 0.5f;
		}
	}
	public void SpiderShot() {

		float OffsetX =  Random.Range (-1.0f, 1.0f) * OFFSET;
		float OffsetY =  Random.Range (-1.0f, 1.0f) * OFFSET;
		float OffsetZ =  Random.Range (-1.0f, 1.0f) * OFFSET;

		Vector3 Offset = new Vector3(OffsetX, OffsetY, OffsetZ);
		
		Ray ray = new Ray(transform.position + transform.forward * 0.25f + Offset, transform.forward);
		PlayerController.Instance.SoundPlay("soundPlayerAttack");
		RaycastHit hit;
		
		if (Physics.Raycast(ray, out hit, 100.0f))
		{		
			Debug.Log("Shoot");
			Debug.DrawLine(ray.origin, hit.point, Color.red, 0.1f);
			Bullet.SetActive(true);
			isParticlePlay = true;
			if(hit.collider.tag == "Animal"){
				hit.transform.GetComponent<BotController>().healthCurrent -= Damage;
			}
		}
	}
}
