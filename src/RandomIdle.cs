using UnityEngine;

public class RandomIdle : MonoBehaviour {
	
	private Animation anim;
	public string[] nameAnim;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update () {
		// A new random clip starts only once none of these four is playing, so any clip with
		// another name is interrupted the next frame.
		if(!anim.IsPlaying("idle0") && !anim.IsPlaying("brrrr") && !anim.IsPlaying("kopito") 
			       && !anim.IsPlaying("idle")){
			anim.CrossFade(nameAnim[UnityEngine.Random.Range(0,nameAnim.Length)]);
		}
	}
}
