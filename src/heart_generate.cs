/*
 * Spawns waves of two prefab kinds while a boss is in attack_type 2. Update starts a wave through
 * spwan_heart whenever the boss is in that state and no wave is running. A wave resets enemy_count
 * and calls Generate max_instance times, generate_every_x_second apart, with heart_spawning at 1
 * throughout. Each Generate call picks one of the two prefabs at random, places it inside the
 * background picture's bounds using that prefab's own adjust fractions, and gives it the parent's
 * parentcanvas.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class heart_generate : MonoBehaviour
{
    public GameObject Enemy1;
    public GameObject Enemy2;
    public GameObject background_picture;
    
    GameObject prefab;
    GameObject[] get_instance;
    int count_instance;
    public int enemy_count;
    public float Speed=1f;
    public float position_x_start_adjust = 0.7f;
    public float position_x_end_adjust = 0.7f;
    public float position_y_start_adjust = 0.7f;
    public float position_y_end_adjust = 0.7f;
    public float position_x_start_adjust2 = 0.7f;
    public float position_x_end_adjust2 = 0.7f;
    public float position_y_start_adjust2 = 0.7f;
    public float position_y_end_adjust2 = 0.7f;
    public float size_min=1f; // min enemy size
    public float size_max=1f; // max enemy size

    public int max_instance = 10; // enemy max

    public float generate_every_x_second = 0.5f;

    int i;
    int r;

    /// <summary>
    /// 1 while a wave coroutine runs, 0 otherwise. It is the only thing that stops Update from
    /// starting a new wave on every frame.
    /// </summary>
    public int heart_spawning;
    public int heartdirectiona;
    public int heartdirectionb;

    public GameObject boss_gameobject;

    void Start()
    {
        heart_spawning = 0;
    }

    void Update()
    {
        // If the boss stays in attack_type 2, a new wave starts on the first frame after the
        // previous one ends.
        if (boss_gameobject.GetComponent<control_character>().attack_type == 2 && heart_spawning == 0)
        {
        spwan_heart();
        }
    }

    public void spwan_heart()
    {
        // Reset for each wave, so every wave can place up to max_instance objects again.
        enemy_count = 0;
        StartCoroutine (loadscene_spawn ());
    }
    void Generate()
    {
        // With int arguments, Random.Range excludes the upper bound, so r is 1 or 2 with equal
        // odds. Both branches share enemy_count and the size range.
        r =  Random.Range(1,3);

        if(r == 1)
        {
            if (enemy_count < max_instance)
            {
            float multiply=1f; // Default Size/Distence Corner to Corner
            //x
            float half_scale_x=background_picture.GetComponent<Renderer>().bounds.size.x/2;
            //y
            float half_scale_y=background_picture.GetComponent<Renderer>().bounds.size.y/2;
        
            //Center
            Vector2 center=background_picture.GetComponent<Renderer> ().bounds.center;
        
        
            //x Center
            float value_x = center.x + Random.Range(-half_scale_x * multiply*position_x_start_adjust,half_scale_x * multiply *position_x_end_adjust);
            //y Center
            float value_y = center.y + Random.Range(-half_scale_y * multiply*position_y_start_adjust,half_scale_y * multiply *position_y_end_adjust);
            Vector3 generate_location=new Vector3(value_x,value_y,0);
            GameObject generate_prefab;
            float generate_size=Random.Range(size_min, size_max);
                //Instantiate enemy
                generate_prefab=Instantiate (Enemy1, generate_location, Quaternion.identity);
                enemy_count += 1;
                //adjust size
                generate_prefab.transform.localScale=new Vector3(generate_size,generate_size,0);
                // Both the spawned prefab and this spawner's parent must carry control_character.
                // The new object takes on the parent's parentcanvas.
                generate_prefab.GetComponent<control_character>().parentcanvas = (transform.parent).gameObject.GetComponent<control_character>().parentcanvas;
            }
        }





        else if(r == 2)
        {
            if (enemy_count < max_instance)
            {
            float multiply=1f; // Default Size/Distence Corner to Corner
            //x
            float half_scale_x=background_picture.GetComponent<Renderer>().bounds.size.x/2;
            //y
            float half_scale_y=background_picture.GetComponent<Renderer>().bounds.size.y/2;
        
            //Center
            Vector2 center=background_picture.GetComponent<Renderer> ().bounds.center;
        
            //x Center
        float value_x = center.x + Random.Range(-half_scale_x * multiply*position_x_start_adjust2,half_scale_x * multiply *position_x_end_adjust2);
            //y Center
        float value_y = center.y + Random.Range(-half_scale_y * multiply*position_y_start_adjust2,half_scale_y * multiply *position_y_end_adjust2);
            Vector3 generate_location=new Vector3(value_x,value_y,0);
            GameObject generate_prefab;
            float generate_size=Random.Range(size_min, size_max);
            //Instantiate enemy
            generate_prefab=Instantiate (Enemy2, generate_location, Quaternion.identity);
            enemy_count += 1;
            //adjust size
            generate_prefab.transform.localScale=new Vector3(generate_size,generate_size,0);
            generate_prefab.GetComponent<control_character>().parentcanvas = (transform.parent).gameObject.GetComponent<control_character>().parentcanvas;
            }
        }

    }
    


    IEnumerator loadscene_spawn()
    {
    // StartCoroutine runs this body immediately up to its first yield. heart_spawning is therefore
    // already 1 before spwan_heart returns, and the next Update cannot start a second wave.
    heart_spawning = 1;
    for(i = 0;i < max_instance;i++)
    {
        Generate(); //for I In Loop Max_Instance Generate
        yield return new WaitForSeconds(generate_every_x_second);
    }
    heart_spawning = 0;
    }
}
