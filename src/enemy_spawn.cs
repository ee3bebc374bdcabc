/*
 * Spawns copies of the Enemy prefab at random points inside the background picture's rendered
 * bounds, with a random uniform size. Two callers run Generate: a coroutine that calls it
 * max_instance times 0.6 seconds apart, and an InvokeRepeating timer every Speed seconds starting
 * at once. enemy_count only grows in this class, so together the two callers create at most
 * max_instance enemies.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class enemy_spawn : MonoBehaviour
{
    public GameObject Enemy;
    public GameObject background_picture;
    // Position Of Background
    
    GameObject prefab;
    GameObject[] get_instance;
    int count_instance;
    public int enemy_count;

    public float Speed=1f;
    public float position_x_start_adjust = 0.7f;
    public float position_x_end_adjust = 0.7f;
    public float position_y_start_adjust = 0.7f;
    public float position_y_end_adjust = 0.7f;
    public float size_min=1f; // min enemy size
    public float size_max=1f; // max enemy size

    public int max_instance = 10; // enemy max

    int i;

    void Start()
    {
    StartCoroutine (loadscene_spawn ());
    InvokeRepeating ("Generate", 0, Speed);
    }

    void Generate()
    {
        // x is drawn from center minus half the width times the start adjust, up to center plus
        // half the width times the end adjust. A background 10 units wide centred at x 0, with
        // both adjusts at 0.7, gives -3.5 to 3.5. y works the same way.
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
        generate_prefab=Instantiate (Enemy, generate_location, Quaternion.identity);
        // Counted right after creation; control_ipman_game's level 26 rule reads this count. The
        // tag built from the prefab name must exist in the project's tag list, or Unity rejects
        // the assignment.
        enemy_count += 1;
        //adding tag to object as _enemy
         generate_prefab.transform.tag=Enemy.name+"_enemy";
        //adjust size
        generate_prefab.transform.localScale=new Vector3(generate_size,generate_size,0);
        }
    }
    


    IEnumerator loadscene_spawn()
    {
        for(i = 0;i < max_instance;i++)
        {
        Generate(); //for I In Loop Max_Instance Generate
        yield return new WaitForSeconds(0.6f);
        }
    }
}
