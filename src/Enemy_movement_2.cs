using UnityEngine;

/// <summary>
/// Moves between randomly chosen points and waits startWaitTime seconds once within 2 units before
/// choosing the next.
/// </summary>
public class Enemy_movement_2 : MonoBehaviour
{
    //to assign speed
    public float speed;

    //for setting waving time
    private float waitTime;

    //for establishing current time to determine when to move
    public float startWaitTime;

    //to see current or new position
    private float oldPosition;

    //to assign new spots to change later on update. assigned in unity
    public Transform[] moveSpots;
    /// <summary>
    /// Index into moveSpots; the array must have at least one entry or Start and Update fail.
    /// </summary>
    private int randomSpot;

    // Start is called before the first frame update
    void Start()
    {

        //also used to se current waiting time
        waitTime = startWaitTime;

        //choose which array to move to from the array in unity
        randomSpot = Random.Range(0, moveSpots.Length);
    }

    // Update is called once per frame
    void Update()
    {
        //to determine current position
        oldPosition = transform.position.x;

        //to move on the x axis to the assigned movespot
        transform.position = Vector2.MoveTowards(transform.position, moveSpots[randomSpot].position, speed * Time.deltaTime);

        //checks current position and calculates next based on the assigned instruction
        if (transform.position.x < oldPosition)
        {
            // Negative x scale makes the sprite face left while moving left.
            if (GetComponent<CapsuleCollider2D>().transform.localScale.x > 0)
            {
                GetComponent<CapsuleCollider2D>().transform.localScale = new Vector3((GetComponent<CapsuleCollider2D>().transform.localScale.x) * -1, GetComponent<CapsuleCollider2D>().transform.localScale.y, GetComponent<CapsuleCollider2D>().transform.localScale.z);

            }
        }

        else
        {
            if (GetComponent<CapsuleCollider2D>().transform.localScale.x < 0)
            {
                GetComponent<CapsuleCollider2D>().transform.localScale = new Vector3((GetComponent<CapsuleCollider2D>().transform.localScale.x) * -1, GetComponent<CapsuleCollider2D>().transform.localScale.y, GetComponent<CapsuleCollider2D>().transform.localScale.z);

            }

        }
        //for changing the array value to change moving position
        if (Vector2.Distance(transform.position, moveSpots[randomSpot].position) < 2f)
        {

            // The timer only counts down while within 2 units of the target, so the enemy rests
            // there until it runs out.
            if (waitTime <= 0)
            {
                //if waittime passes, go to the next position
                randomSpot = Random.Range(0, moveSpots.Length);
                //change wait time back to current time so it can be looped next time
                waitTime = startWaitTime;
            }
            else
            {
                //only change when not 0 or waittime passes
                waitTime -= Time.deltaTime;
            }


        }
    }
}
