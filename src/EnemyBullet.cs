using UnityEngine;

/// <summary>
/// Moves in a fixed direction at 25 units per second once SetDirection is called, and destroys
/// itself when it leaves the main camera's view.
/// </summary>
public class EnemyBullet : MonoBehaviour
{
    //to create new bullets from boss and to assign the speed of the bullet
    private float speed;
    private Vector2 _direction;
    private bool isReady;

    void Awake()
    {
        speed = 25;
        // The bullet stays still until SetDirection is called, so a bullet spawned without it
        // never moves or despawns.
        isReady = false;
    }

    void Start()
    {


    }
    //uses direction to calculate end position regardless of where player is at
    public void SetDirection(Vector2 direction)
    {
        // Normalised so the speed does not depend on how far away the player was.
        _direction = direction.normalized;
        isReady = true;
    }
    void Update()
    {
        if (isReady)
        {
            //moving the bullet
            Vector2 position = transform.position;
            position += _direction * speed * Time.deltaTime;
            transform.position = position;

            //if bullet moved out of bounds, destroy so that bullets do not penetrate the game
            Vector2 min = Camera.main.ViewportToWorldPoint(new Vector2(0, 0));
            Vector2 max = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));

            if (transform.position.x < min.x || transform.position.x > max.x ||
                transform.position.y < min.y || transform.position.y > max.y)
            {
                Destroy(gameObject);
            }
        }

    }
}
