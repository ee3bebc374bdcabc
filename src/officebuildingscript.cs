using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lets the player eat objects once playerismax is set, clearing the win flag named by this
/// object's tag.
/// </summary>
public class officebuildingscript : MonoBehaviour
{
    //to assign the target size to scale the building to, as well as the buildingshrink speed to scale to the target size
    public float targetScale=0.1f;
    public float buildingshrinkspeed=2f;



    //toallow the player to eat the building, use triggers
    void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.tag.Contains("Player"))
        {
            //causing the player to only eat the building once the win requirements are fulfilled
            if (LevelControlScript.instance.playerismax==true)
            {
                //based on the sprites that are tagged, each of them has a different function and information
                if (this.tag.Contains("1"))
                {
                    // Flags clear at once, so the win check can pass before the shrink finishes.
                    LevelControlScript.instance.officebuilding1 = false;
                }
                else if (this.tag.Contains("2"))
                {
                    LevelControlScript.instance.officebuilding2 = false;
                }
                else if (this.tag.Contains("3"))
                {
                    LevelControlScript.instance.officebuilding3 = false;

                }
                else if(this.tag.Contains("tall"))
                {
                    LevelControlScript.instance.tallbuilding = false;
                }
                else if (this.tag.Contains("rock"))
                {
                    LevelControlScript.instance.rock = false;
                }
                else if (this.tag.Contains("mothership"))
                {
                    LevelControlScript.instance.mothership = false;
                }
                StartCoroutine(ScaleOverTime(buildingshrinkspeed, this.gameObject));
            }
        }
    }

    IEnumerator ScaleOverTime(float time,GameObject targetenemy)
    {
        //move over time using v3.lerp between the original scale and the targetscale
        Vector3 originalScale = targetenemy.transform.localScale;
        Vector3 destinationScale = new Vector3(targetScale, targetScale, targetScale);
        
        float currentTime = 0.0f;

        do
        {
            // With time 0 the division gives NaN or infinity, so buildingshrinkspeed must be
            // positive.
            targetenemy.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / time);
            currentTime += Time.deltaTime;
            yield return null;
        } while (currentTime <= time);
        //the reason the function exists, shrinking

        Destroy(targetenemy);
        
    }

   

}
