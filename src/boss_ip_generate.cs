/*
 * Spawns waves of enemies over the background while a boss is attacking. In any frame where the
 * boss's attack_type is 1 and no wave is running, it starts a coroutine that calls Generate every
 * generate_every_x_second, max_instance times. Generate clones Enemy1 at a random point inside a
 * scaled part of the background's bounds and gives it a random size. It also copies the configured
 * stats, AI settings and the boss's parent canvas onto the clone. heart_spawning is 1 while a wave
 * runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class boss_ip_generate : MonoBehaviour
{
    public GameObject Enemy1;

    public GameObject background_picture;

    public GameObject boss_gameobject;

    public float position_x_start_adjust = 0.7f;
    public float position_x_end_adjust = 0.7f;
    public float position_y_start_adjust = 0.7f;
    public float position_y_end_adjust = 0.7f;
    //char size randomization
    public float size_min = 1f;
    public float size_max = 1f;

    private GameObject prefab;
    private GameObject[] get_instance;
    private int count_instance;
    public int enemy_count;

    public int max_instance = 10;
    public float generate_every_x_second = 0.5f;

    private int i;

    private int r;

    public int heart_spawning;


    public int AI_type;
    public int lifepoint;
    public int attack1pt;
    public int attack2pt;
    public int attack3pt;
    public float characterspeed;
    // Start is called before the first frame update
    void Start()
    {
        heart_spawning = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // The heart_spawning check keeps a second wave from starting while one runs. A new wave
        // starts in the frame after the previous coroutine ends, if the boss is still in attack 1.
        if(boss_gameobject.GetComponent<control_character>().attack_type == 1 && heart_spawning == 0)
        {
            spwan_heart();
        }
    }

    public void spwan_heart()
    {
        // Resets the per-wave count, so each wave can spawn up to max_instance enemies however
        // many earlier ones are still alive.
        enemy_count = 0;
        StartCoroutine(loadscene_spawn());
    }

    private void Generate()
    {
        if (enemy_count < max_instance)
        {
            float size = 1;
            float x_position_range;
            float y_position_range;
            x_position_range = background_picture.gameObject.GetComponent<Renderer>().bounds.size.x/2f;
            y_position_range = background_picture.gameObject.GetComponent<Renderer>().bounds.size.y /2f;
            Vector2 center = background_picture.gameObject.GetComponent<Renderer>().bounds.center;

            float x_position_new;
            float y_position_new;
            // The offset runs from minus half the width times the start adjust to plus half the
            // width times the end adjust. With a background 10 wide and both adjusts at 0.7, that
            // is -3.5 to 3.5 around the center. size is always 1 here.
            x_position_new = center.x + Random.Range(-x_position_range * size * position_x_start_adjust, x_position_range *size * position_x_end_adjust);
            y_position_new = center.y + Random.Range(-y_position_range * size * position_y_start_adjust, y_position_range *size * position_y_end_adjust);

            Vector3 pos = new Vector3(x_position_new, y_position_new, 0);
            GameObject clone;
            float body_size;
            //spawn a copy of our enemy
            body_size = Random.Range(size_min, size_max);
            clone = Instantiate(Enemy1, pos, Quaternion.identity);
            
            
            enemy_count += 1;
            // The clone shares the boss's parentcanvas, so control_character destroys it when that
            // canvas goes inactive.
            clone.GetComponent<control_character>().parentcanvas = boss_gameobject.GetComponent<control_character>().parentcanvas;
            clone.transform.localScale = new Vector3(body_size, body_size, 0);
            clone.GetComponent<The_AI>().AI_number = AI_type;

            clone.GetComponent<The_AI>().thecontrol = boss_gameobject.GetComponent<The_AI>().thecontrol;
            clone.GetComponent<control_character>().life_point = lifepoint;
            clone.GetComponent<control_character>().attack_point1 = attack1pt;
            clone.GetComponent<control_character>().attack_point2 = attack2pt;
            clone.GetComponent<control_character>().attack_point3 = attack3pt;
            clone.GetComponent<The_AI>().defaultspeed = characterspeed;

            clone.AddComponent<self_destroy>();

        }
    }


    private IEnumerator loadscene_spawn()
    {
        heart_spawning = 1;

        // Each pass spawns one enemy and then waits, so a wave of 10 at 0.5 seconds lasts about 5
        // seconds before heart_spawning returns to 0.
        for (i = 0; i < max_instance; i++)
        {
            Generate();
            yield return new WaitForSeconds(generate_every_x_second);
        }

        heart_spawning = 0;
    }
}
