using UnityEngine;

/// <summary>
/// Vertical version of the patrol; it reverses on triggers whose tag contains Tag and never flips
/// the sprite.
/// </summary>
public class enemy_movement_3 : MonoBehaviour
{
    //to assign the tag for the enemy
    public string Tag;

    private int move_direction;

    //enemy speed
    public float enemy_move_speed=1;
    
    // Start is called before the first frame update
    void Start()
    {
        // A random sign picks up or down; zero is replaced so the enemy always moves.
        move_direction = Random.Range(-100, 100);

        if(move_direction==0)
        {

            move_direction = 1;
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        //movinng the enemy using transform. translate in the vector3 normalized direction
        Vector3 direction = new Vector3(0, move_direction, 0).normalized;
        transform.Translate(direction * enemy_move_speed * Time.deltaTime);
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
