using UnityEngine;

/// <summary>
/// Unlike the other movers, this flips the object's own transform and uses the opposite sign
/// convention.
/// </summary>
public class officebirdmove : MonoBehaviour
{
    //to assign the tag for the enemy
    public string Tag;

    //the direction of the bird
    private int move_direction;

    //enemy speed
    public float enemy_move_speed = 1;


    // Start is called before the first frame update
    void Start()
    {
        move_direction = Random.Range(-100, 100);

        if (move_direction == 0)
        {

            move_direction = 1;
        }


    }

    // Update is called once per frame
    void Update()
    {

        //movinng the bird using transform. translate in the vector3 normalized direction to always be the same
        Vector3 direction = new Vector3(move_direction, 0, 0).normalized;
        transform.Translate(direction * enemy_move_speed * Time.deltaTime);


        //flipping sprit to make the bird move in an alternating path
        if (direction.x < 1)
        {
            if (transform.localScale.x < 0)
            {
                transform.localScale = new Vector3((transform.localScale.x) * -1, transform.localScale.y, transform.localScale.z);

            }
        }

        else
        {
            if (transform.localScale.x > 0)
            {
                transform.localScale = new Vector3((transform.localScale.x) * -1, transform.localScale.y, transform.localScale.z);

            }
        }

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        //when in contact with the objects tagged with the enemy's tag, based on the tag of the building reverse movement
        if (other.gameObject.tag.Contains(Tag))
        {
            // The sign flips on every trigger, so two overlapping tagged colliders cancel out.
            move_direction = -move_direction;
            Debug.Log("hello");
        }


    }
}
