using UnityEngine;

/// <summary>
/// Same as enemy_movement_1 with the flip reversed, for sprites drawn facing the other way.
/// </summary>
public class enemy_movement1b : MonoBehaviour
{
    //to assign the tag for the enemy
    public string Tag;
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
        //movinng the enemy using transform. translate in the vector3 normalized direction
        Vector3 direction = new Vector3(move_direction, 0, 0).normalized;
        transform.Translate(direction * enemy_move_speed * Time.deltaTime);


        // Here moving left keeps a positive x scale, the opposite of enemy_movement_1.
        if (direction.x < 1)
        {
            if (GetComponent<Collider2D>().transform.localScale.x < 0)
            {
                GetComponent<Collider2D>().transform.localScale = new Vector3((GetComponent<Collider2D>().transform.localScale.x) * -1, GetComponent<Collider2D>().transform.localScale.y, GetComponent<Collider2D>().transform.localScale.z);

            }
        }

        else
        {
            if (GetComponent<Collider2D>().transform.localScale.x > 0)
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
            move_direction = -move_direction;
        }


    }
}
