using UnityEngine;
using UnityEngine.SceneManagement;

public class mainmenu : MonoBehaviour
{
    /// <summary>
    /// Each button loads a scene by name, so every name must be in the build list.
    /// </summary>
    public void Playgame()
    {
        //Used to change the Main Menu scene to the level scene
        SceneManager.LoadScene("level_scene");
    }
    public void Checkscore()
    {
        //Used to change the Main Menu scene to the score scene
        SceneManager.LoadScene("score_scene");
    }

    public void Checkrule()
    {
        //Used to change the Main Menu scene to the rule scene
        SceneManager.LoadScene("rule_scene");
    }

}
