/*
 * Keeps recoloring the GradationUI forever. It picks one of the first three entries of its colors
 * array and fades it over five seconds to a new random color, then picks again.
 */
using System.Collections;
using uCPf;
using UnityEngine;

[RequireComponent(typeof (GradationUI))]
public class BackGroundEffect : MonoBehaviour
{

    GradationUI gradationUI;

    void Start()
    {
        gradationUI = GetComponent<GradationUI>();
        StartCoroutine(ColorChanger());
    }

    IEnumerator ColorChanger()
    {
        while (true)
        {
            // The integer Random.Range excludes its maximum, so this yields index 0, 1 or 2.
            int vertex = Random.Range(0, 3);
            Color fromColor = gradationUI.colors[vertex];
            Color toColor = new Color(Random.value, Random.value, Random.value);
            float lerpTime = 0f;

            // Color.Lerp clamps t at 1, so once lerpTime reaches 5 seconds the entry equals
            // toColor and this loop ends.
            while (gradationUI.colors[vertex] != toColor)
            {
                gradationUI.colors[vertex] = Color.Lerp(fromColor, toColor, lerpTime/5f);
                lerpTime += Time.deltaTime;

                gradationUI.UpdateColors();
                yield return null;
            }
            yield return null;
        }
    }

}
