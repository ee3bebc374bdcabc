using UnityEngine;

public class startpage : MonoBehaviour {
    // Start is called before the first frame update
    void Start() {
        // A ProgressSceneLoader must exist in the scene when this starts.
        GameObject.FindObjectOfType<ProgressSceneLoader>().LoadScene("level_scene");
    }
}
