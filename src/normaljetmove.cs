using UnityEngine;

/// <summary>
/// Patrols horizontally at random speed 5 to 8 and reverses on triggers whose tag contains Tag.
/// </summary>
public class normaljetmove : MonoBehaviour
{
    
    public string Tag;
    private int move_direction;

    //assign speed to  the plane. this script effectively moves the plane left and right by using sprite flipping
    public float enemy_move_speed = 1;
    // Start is called before the first frame update
    void Start()
    {
        //sets a random directional value
        move_direction = Random.Range(-100, 100);

        if (move_direction == 0)
        {

            move_direction = 1;
        }
        //assign speed
        enemy_move_speed = Random.Range(5, 9);
    }

    // Update is called once per frame
    void Update()
    {
        //moves the plane forward using the translate along normalized route,e.g. a route that never changes for this particular plane
        Vector3 direction = new Vector3(move_direction, 0, 0).normalized;
        transform.Translate(direction * enemy_move_speed * Time.deltaTime);

        //flips the x axis to make the plane look like its flying left and right
        if (direction.x < 1)
        {
            // Moving left makes x scale negative; the check flips only once per change of
            // direction.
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

    }

    void OnTriggerEnter2D(Collider2D other)
    {

        //to allow the plane to coletween spesific tags, e.g. when it hits a cloud object which has the tag cloud, it will turn around 
        if (other.gameObject.tag.Contains(Tag))
        {
            move_direction = -move_direction;
        }


    }
}
