using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The fish game's player: eats smaller fish and grows, is eaten by fish as big or bigger, and
/// sets playerismax once size reaches max_size.
/// </summary>
public class player_eat_enemy : MonoBehaviour
{
    //the number of fish eaten, compared with the size targets of LevelControlScript
    public int size;
    public int max_size;

    //how much the fish grows with each meal
    public float growstep = 0.1f;

    //score shown on screen, read by camera_follow
    public Text scorebox;

    //opens when the player is eaten
    public GameObject gameoverMenuUI;

    void Start()
    {
        scorebox.text = "" + size;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        //spawned enemies are tagged <name>_enemy
        if (other.gameObject.tag.Contains("_enemy"))
        {
            // Sizes are compared by x scale, whose sign only shows which way a fish faces.
            if (Mathf.Abs(other.transform.localScale.x) < Mathf.Abs(transform.localScale.x))
            {
                Destroy(other.gameObject);
                size += 1;
                scorebox.text = "" + size;
                transform.localScale = new Vector3(transform.localScale.x + growstep, transform.localScale.y + growstep, transform.localScale.z);

                //the player is big enough to eat the level's targets
                if (size >= max_size)
                {
                    LevelControlScript.instance.playerismax = true;
                }
            }
            else
            {
                //eaten by a fish as big or bigger, gameover_menu.Resume restarts the level
                gameoverMenuUI.SetActive(true);
                Time.timeScale = 0f;
            }
        }
    }
}
