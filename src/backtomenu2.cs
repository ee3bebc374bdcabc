using UnityEngine;
using UnityEngine.SceneManagement;

public class backtomenu2 : MonoBehaviour
{
    /// <summary>
    /// Loads the start scene by name, so that scene must be in the build list.
    /// </summary>
    public void BackToMenu2()
    {
        //Used to go back to the start scene
        SceneManager.LoadScene("start_scene");
    }
}
