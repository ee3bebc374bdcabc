using UnityEngine;


public class bulletshoot : MonoBehaviour
{
    public GameObject EnemyBulletGo;

    public float shootspeed=1.0f;

    /// <summary>
    /// InvokeRepeating reads shootspeed only once, here, so changing it later in play does not
    /// change the firing rate.
    /// </summary>
    void Start()
    {
        //for the bullets in the boss level. fires a new bullet every shootspeed seconds.
        InvokeRepeating("FireEnemyBullet", 0f, shootspeed);

    }

    // Update is called once per frame
    void Update()
    {

    }

    void FireEnemyBullet()
    {
        //used to make boss fire bullets at the player
        GameObject player = GameObject.Find("player");

        // Firing stops while no object named "player" exists, for example after it has been
        // destroyed.
        if (player != null)
        {
            GameObject bullet = Instantiate(EnemyBulletGo);
            bullet.transform.position = transform.position;
            //for the bullets to travel and orientate to the player
            Vector2 direction = player.transform.position - bullet.transform.position;
            // The bullet prefab must carry an EnemyBullet component, or this line throws.
            bullet.GetComponent<EnemyBullet>().SetDirection(direction);
        }

    }
}
