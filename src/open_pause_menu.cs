using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// In-place pause: stops time without reloading, unlike gameover_menu.Resume.
/// </summary>
public class open_pause_menu : MonoBehaviour
{
    public GameObject pauseMenuUI;

    //different from gameover menu, this is to stop the time and pause the game incase the easy opening of game is needed
    public static bool GameIsPaused = false;

    
    //resume to run timer and stop the picture and do not reload the scene
    public void Resume()
    {
        pauseMenuUI.SetActive(false);
        Time.timeScale = 1f;
        GameIsPaused = false;
        
    }
    //stop the time and bring the ui up
    public void Pause()
    {
        pauseMenuUI.SetActive(true);
        Time.timeScale = 0f;
        GameIsPaused = true;

    }
    //go back to menu
    public void ExitGame()
    {
       

        // LoadScene applies at the end of the frame, so resetting timeScale after it still takes
        // effect for the next scene.
        SceneManager.LoadScene("level_scene");
        Time.timeScale = 1f;
        GameIsPaused = false;




    }
}
