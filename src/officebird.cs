using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lets the player eat the level 2 bird only after playerismax is set, shrinking it and then
/// clearing the win flag.
/// </summary>
public class officebird : MonoBehaviour
{
    public float targetScale = 0.1f;
    public float buildingshrinkspeed = 2f;

    
    //toallow the player to eat the bird, use triggers
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag.Contains("Player"))
        {
            //causing the player to only eat this building when the win requirement is fulfilled
            if (LevelControlScript.instance.playerismax == true)
            {
                // A second touch during the shrink starts another coroutine on the same object.
                StartCoroutine(ScaleOverTime(buildingshrinkspeed, this.gameObject));
            }
        }
    }
    IEnumerator ScaleOverTime(float time, GameObject targetenemy)
    {
        //move over time using v3.lerp between the original scale and the targetscale
        Vector3 originalScale = targetenemy.transform.localScale;
        Vector3 destinationScale = new Vector3(targetScale, targetScale, targetScale);

        float currentTime = 0.0f;

        do
        {
            // Lerp is clamped, so the scale reaches targetScale and stays there; for time 2 it is
            // halfway after one second.
            targetenemy.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / time);
            currentTime += Time.deltaTime;
            yield return null;
        } while (currentTime <= time);
        //the reason for the function existence, shrinking

        Destroy(targetenemy);

        //officebird is already eaten, to make win condition
        LevelControlScript.instance.officebird = false;
    }


}
