/*
 * Shows or hides six objects according to the "paid" value in PlayerPrefs, where a missing key
 * reads as 0. OnEnable shows all six when the value is 1 and hides them otherwise. Update only
 * ever shows them, so a change to 1 appears on the next frame, while a change away from 1 takes
 * effect only the next time this object is enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class character_lock : MonoBehaviour
{
    public GameObject b2;
    public GameObject b3;
    public GameObject b4;
    public GameObject b5;
    public GameObject b6;
    public GameObject b7;

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        if(PlayerPrefs.GetInt("paid") == 1)
        {
            b2.SetActive(true);
            b3.SetActive(true);
            b4.SetActive(true);
            b5.SetActive(true);
            b6.SetActive(true);
            b7.SetActive(true);
        }
    }

    private void OnEnable()
    {
        if (PlayerPrefs.GetInt("paid") == 1)
        {
            b2.SetActive(true);
            b3.SetActive(true);
            b4.SetActive(true);
            b5.SetActive(true);
            b6.SetActive(true);
            b7.SetActive(true);
        }
        else
        {
            b2.SetActive(false);
            b3.SetActive(false);
            b4.SetActive(false);
            b5.SetActive(false);
            b6.SetActive(false);
            b7.SetActive(false);
        }
    }
}
