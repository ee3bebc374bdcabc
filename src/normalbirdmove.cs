using UnityEngine;

public class normalbirdmove : MonoBehaviour
{
    
    public string Tag;
    private int move_direction;

   //speed for the bird to fly
    public float enemy_move_speed = 1;
    // Start is called before the first frame update
    void Start()
    {
        //to produce a random direction to fly
        move_direction = Random.Range(-100, 100);

        if (move_direction == 0)
        {

            move_direction = 1;
        }
        //assign random speed between 5 and 8
        enemy_move_speed = Random.Range(5, 9);
    }

    // Update is called once per frame
    void Update()
    {
        //uses translate to move the bird in the direction with normalized speed
        Vector3 direction = new Vector3(move_direction, 0, 0).normalized;
        // Translate moves in local space, so rotating the bird changes its path.
        transform.Translate(direction * enemy_move_speed * Time.deltaTime);

        //for flipping the sprite depending on the sprite, this to make the bird move backwards
        if (direction.x < 1)
        {
           // flipX is set every frame, so it overrides any flip made elsewhere.
           GetComponent<SpriteRenderer>().flipX = false;


        }

        else
        {
            GetComponent<SpriteRenderer>().flipX = true;

        }

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        //if the bird hits a tagged game objects, it will turn around and go the opposite direction
        if (other.gameObject.tag.Contains(Tag))
        {
            move_direction = -move_direction;
        }


    }
}
