/*
 * Loads a scene by its build index: LoadLevel starts a coroutine that calls SceneManager.LoadScene
 * at once and then yields one frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class LevelLoader : MonoBehaviour
{
    //to bring up screens during animation
    public GameObject loadingScreen;
    public Slider slider;
    public void LoadLevel(int sceneIndex)
    {

        StartCoroutine(LoadAsynchronously(sceneIndex));
    }

    IEnumerator LoadAsynchronously(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);

        yield return null;
    }

   

}
