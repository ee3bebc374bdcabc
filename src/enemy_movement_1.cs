using UnityEngine;


public class enemy_movement_1 : MonoBehaviour
{
    //to assign the tag for the enemy
    public string Tag;

    private int move_direction;

    //enemy speed
    public float enemy_move_speed=1;


    // Start is called before the first frame update
    void Start()
    {
        // Picks a random sign for the direction; Range(-100, 100) excludes 100, so values run from
        // -100 to 99.
        move_direction = Random.Range(-100, 100);

        if (move_direction == 0)
        {

            // Zero would give a zero direction vector and the enemy would never move.
            move_direction = 1;
        }


    }

    // Update is called once per frame
    void Update()
    {
        //movinng the enemy using transform. translate in the vector3 normalized direction
        Vector3 direction = new Vector3(move_direction, 0, 0).normalized;
        transform.Translate(direction * enemy_move_speed * Time.deltaTime);


        // direction.x is either -1 or 1 after normalising, so this branch means moving left.
        if (direction.x < 1)
        {
            if (GetComponent<Collider2D>().transform.localScale.x > 0)
            {
                GetComponent<Collider2D>().transform.localScale = new Vector3((GetComponent<Collider2D>().transform.localScale.x) * -1, GetComponent<Collider2D>().transform.localScale.y, GetComponent<Collider2D>().transform.localScale.z);

            }
        }

        else
        {
            if (GetComponent<Collider2D>().transform.localScale.x < 0)
            {
                GetComponent<Collider2D>().transform.localScale = new Vector3((GetComponent<Collider2D>().transform.localScale.x) * -1, GetComponent<Collider2D>().transform.localScale.y, GetComponent<Collider2D>().transform.localScale.z);

            }
        }

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        //when in contact with the objects tagged with the enemy's tag, reverse movement
        if (other.gameObject.tag.Contains(Tag))
        {
            // Only the sign matters, since the direction vector is normalised.
            move_direction = -move_direction;
        }


    }

}
