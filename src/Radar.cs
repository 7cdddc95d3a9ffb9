/*
 * Turns the radar with the player's yaw, hides every marker, then places marker i at animal i's
 * x/z offset from the player in world units. The colour is red for an aggressive BotController,
 * yellow for a passive one and green with none. Animals at a squared distance of 4950 or more
 * (about 70.4 units) stay transparent. Animals beyond the marker array length are skipped.
 */
using UnityEngine;
using UnityEngine.UI;

public class Radar : MonoBehaviour {
    PlayerController plc;
    private const float MAXR = 150f;

    public GameObject[] gr;
    private Transform pltr;
    private Color calpha;

    private float x, y, a;

    private void Awake() {
        calpha = new Color(1,1,1,0);

        pltr = GameObject.Find("Player").transform;
        // Reads the animals array that PlayerController fills in Awake; animals destroyed later
        // show up as null entries, which the loop skips.
        plc = GameObject.Find("GameManager").GetComponent<PlayerController>();
    }

    private void Update() {
        a = pltr.rotation.eulerAngles.y;
        transform.rotation = Quaternion.Euler(0, 0, a);
        
        for (int i = 0; i < gr.Length; i++)
        {
            gr[i].GetComponent<Image>().color = calpha;
        }

        for (int i = 0; i < plc.animals.Length; i++)
        {
            if (plc.animals[i] != null && i < gr.Length)
            {
                var r = plc.animals[i].transform.position - pltr.position;

                if (r.sqrMagnitude < 4950)
                {
                    if (plc.animals[i].GetComponent<BotController>() != null)
                    {
                        if (plc.animals[i].GetComponent<BotController>().agressive)
                        {
                            gr[i].GetComponent<Image>().color = Color.red;
                        }
                        else
                        {
                            gr[i].GetComponent<Image>().color = Color.yellow;
                        }
                    }
                    else
                    {
                        gr[i].GetComponent<Image>().color = Color.green;
                    }
                }
                else
                {
                    gr[i].GetComponent<Image>().color = calpha;
                }
                a = pltr.rotation.eulerAngles.y;

                gr[i].transform.localPosition = new Vector3(r.x, r.z, 0);
            }
        }
    }
}
