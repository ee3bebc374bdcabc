using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Per-level controller: turns on spawners by player size and fires youWin once the level's target
/// objects are eaten and playerismax is set.
/// </summary>
public class LevelControlScript : MonoBehaviour
{
    //to determine the current level passed and use it to load the scene for their level
    private GameObject levelSign;
    private int sceneIndex;
    private int levelPassed;
    private string sceneName;

   //converting player size to int, refers to the first/second/third/1xall/2xall level. to see if the conditions are fulfilled to see if the level ends
    public int sizetarget1;
    public int sizetarget2;
    public int sizetarget3;
    public int sizetarget4;

    //assigned spawners for the different levels in unity
    public GameObject spawner1;
    public GameObject spawner2;
    public GameObject spawner3;
    public GameObject spawner4;

    public GameObject nextlvlmenu;


    //to check if the player has reach the winning size
    public bool playerismax;
    //to see if the list under have been completed
    public bool officebuilding1=true;
    public bool officebuilding2=true;
    public bool officebuilding3=true;
    public bool officebird=true;
    public bool tallbuilding=true;
    public bool rock=true;
    public bool mothership=true;
    //set by the first youWin, so the level is won once
    private bool haswon;

    // Start is called before the first frame update
    void Start()
    {
        //its a singleton
        if (instance == null)
        {
            // Set in Start, so other scripts' Awake must not use instance.
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(this.gameObject);
        }

        //for locking the unavailable lvls
        levelSign = GameObject.Find("LevelNumber");
        sceneName = SceneManager.GetActiveScene().name;
        // Scene names must end in the level digit; the switch below handles only 1 to 5.
        sceneIndex = System.Convert.ToInt32(sceneName.Substring(sceneName.Length - 1));

        levelPassed = PlayerPrefs.GetInt("LevelPassed");

    }

    //after all the other updates
    public void LateUpdate()
    {

        //to make the spawners appear regardless of where the level is at
        if (GameObject.Find("player").GetComponent<player_eat_enemy>().size > sizetarget1)
        {

            spawner1.SetActive(true);
           
        }

        if (GameObject.Find("player").GetComponent<player_eat_enemy>().size > sizetarget2)
        {

            spawner2.SetActive(true);
        }

        if (GameObject.Find("player").GetComponent<player_eat_enemy>().size > sizetarget3)
        {

            spawner3.SetActive(true);
        }

        if (GameObject.Find("player").GetComponent<player_eat_enemy>().size > sizetarget4)
        {

            spawner4.SetActive(true);
        }
        //to see the current scene and check its respective win requirements
        switch (sceneIndex)
        {
            // Runs every frame, so once the conditions hold youWin is called repeatedly; only the
            // first call saves progress and queues loadNextLevel.
            case 1:
                if (officebuilding1==false&&officebuilding2==false&& officebuilding3 ==false && playerismax== true)
                {
                    youWin();
                }
                break;

            case 2:
                if (officebird==false && playerismax == true)
                {
                    youWin();
                }
                break;

            case 3:
                if (tallbuilding == false && playerismax == true)
                {
                    youWin();
                }
                break;

            case 4:
                if (rock == false && playerismax == true)
                {
                    youWin();
                }
                break;

            case 5:
                if (mothership == false && playerismax == true)
                {
                    youWin();
                }
                break;

            default:
                break;
        }
    }
    public void youWin()
    {
        if (haswon == true)
        {
            return;
        }
        haswon = true;
        //if current level is higher than adding to be able to access the next level
        //progress is no longer saved once level 4 has been passed
        if (levelPassed < sceneIndex && levelPassed!=4)
        {
            PlayerPrefs.SetInt("LevelPassed", sceneIndex);
        }

        //loadnext level invokde after 1 second to give sime buffer time
        Invoke("loadNextLevel", 1.0f);
    }

    //goes for next level, stops the time in the game and brings up the next level screen
    private void loadNextLevel()
    {
        Time.timeScale = 0f;
        nextlvlmenu.SetActive(true);

       

    }
    //goes to the main menu I.E selection scene
    private void loadMainMenu()
    {
        SceneManager.LoadScene("level_scene");
    }

    //for the singleton
    public static LevelControlScript instance = null;



}
