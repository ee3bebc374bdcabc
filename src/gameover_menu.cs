using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class gameover_menu : MonoBehaviour
{
    //assigning objects in unity
    public GameObject gameoverMenuUI;
    public GameObject animationscreen;
    public GameObject mainscreen;
    public GameObject pausescreen;
   
    public GameObject fish;
    public GameObject player_object;
    public GameObject fish_anim;
    public GameObject the_camera;
    public Animator startlevel_anim;
    public AnimationClip anim;
    Vector3 offset;

    //to see if the game is paused
    public static bool GameIsPaused = false;

    //use to resume game
    public void Resume()
    {
        //deactivate the pause menu and reload the scene to continue the game
        gameoverMenuUI.SetActive(false);
        Time.timeScale = 1f;
        GameIsPaused = false;

        // Reloading the active scene restarts the level rather than resuming it.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);


    }

    //usd to exit to level selection scene
    public void ExitGame()
    {
        SceneManager.LoadScene("level_scene");
        Time.timeScale = 1f;
        GameIsPaused = false;
    }

    //used to load next level
    public void Nextlvl()
    {
        GameIsPaused = false;
        //to get which scene it is in and the scene name of the next level
        string currentlvl = SceneManager.GetActiveScene().name;
        // Scene names must end in a single digit equal to the level number, for example "level3"
        // gives 3.
        int currentlevel = System.Convert.ToInt32(currentlvl.Substring(currentlvl.Length - 1));

        //deactivate all objects to prepare for animation

        pausescreen.GetComponent<CanvasGroup>().alpha = 0f;
         Debug.Log("timescale"+Time.timeScale);
        Debug.Log("currentlevel"+currentlevel);
        animationscreen.SetActive(true);
        StartCoroutine(load_next_scene(currentlevel));
        mainscreen.SetActive(false);
        gameoverMenuUI.SetActive(false);
        


    }

    //to determine the scene and load the scene using level_{number}
    IEnumerator load_next_scene(int index)
    {
        //anim
        fish_anim.transform.position = player_object.transform.position;

       
           
        startlevel_anim.SetTrigger("end");

        // store the time the animation ends
        
        float pauseEndTime = Time.realtimeSinceStartup + anim.length;

        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }
        fish.SetActive(false);
        Time.timeScale = 1f;

        //scene changing
        Debug.Log("index"+index);
        // Level 5 is the last, so play returns to level selection.
        if(index==5)
        {
            SceneManager.LoadScene("level_scene");
        }
        else if(index==4)
        {
            // Level 5 loads only when the "paid" pref is 1; otherwise play returns to level
            // selection.
            if (PlayerPrefs.GetInt("paid") == 1)
            {
                SceneManager.LoadScene("level" + (index + 1));
            }
            else
            {
                SceneManager.LoadScene("level_scene");
            }
        }
        else
        {
            SceneManager.LoadScene("level" + (index + 1));
        }

        Time.timeScale = 1f;


        
    }
}
