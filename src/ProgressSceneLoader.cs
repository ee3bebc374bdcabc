using UnityEngine;
using UnityEngine.SceneManagement;

public class ProgressSceneLoader : MonoBehaviour
{
    /// <summary>
    /// Loads the scene by name, so that scene must be in the build list.
    /// </summary>
    public void LoadScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
