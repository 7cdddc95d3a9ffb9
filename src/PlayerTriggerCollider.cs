/*
 * Records the last object inside the attached trigger as colobj and coltag, skipping layer 12 and
 * the ally and neutral tags. Pickup tags are kept for 1.2 s after the last contact, and dropped
 * sooner once the object is more than 11 units away. The timeout and distance paths set coltag to
 * the text "null", while OnTriggerExit sets it to null and clears only the stored object.
 */
using UnityEngine;

public class PlayerTriggerCollider : MonoBehaviour {
	public string coltag;
	public GameObject colobj;
	public float freezet;
    public float d;

    void Update(){
		freezet -=Time.deltaTime;
		if(freezet<0){
			freezet = 0;
			if(coltag == "food" | coltag == "Nektar" | coltag == "Extraction"){
				colobj = null;
				coltag = "null";
			}
		}else
		if(freezet>=0){
          
            if(coltag == "food" | coltag == "Nektar" | coltag == "Extraction"){
                if(colobj!=null)
                {
                    d = Vector3.Distance(colobj.transform.position, transform.position);
                    if(d > 11f){
                      freezet = 0;
                      colobj = null;
                      coltag = "null";
                    }
                }
            }
		}
    }

    void OnTriggerStay(Collider col){
        if(col.gameObject!=null & col.gameObject.layer!=12 & !col.CompareTag("ally") & !col.CompareTag("neutral"))
        {
          colobj = col.gameObject;
          coltag = col.gameObject.tag;
          if (coltag == "food" | coltag == "Nektar" | coltag == "Extraction")
          {
            freezet = 1.2f;
          }
        }
    }

	void OnTriggerExit(Collider col) {
		
		// Other tags leave the stored object in place after it exits.
		if(col.gameObject == colobj && (col.CompareTag("food") || col.CompareTag("Animal") || col.CompareTag("water") || col.CompareTag("Nektar") || col.CompareTag("Extraction"))) {
			colobj = null;
			coltag = null;
		}
	}
}
