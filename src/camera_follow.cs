using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps a fixed offset from the player and widens the orthographic camera in two steps as the
/// score passes score1 and score2.
/// </summary>
public class camera_follow : MonoBehaviour
{
    public GameObject player;
    public Camera OrthographicCamera;
    public Text scorebox;
    public int score1;
    public int score2;
    private int score_int;
    private int defaultcamerasize=20;

    private int i;
    public int targetcamerasize1;
    public int targetcamerasize2;


    //to calculate how much the player and camera is apart by
    private Vector3 offset;

    // Start is called before the first frame update
    void Start()
    {
        //value for offset value
        offset = transform.position - player.transform.position;
        OrthographicCamera.orthographicSize = defaultcamerasize;
    }

    // Update is called once per frame
    void Update()
    {
        
        Debug.Log("playerposition" + player.transform.position+"camera"+transform.position);
        transform.position = player.transform.position + offset;
        // The score text must hold a plain integer, or int.Parse throws every frame.
        score_int = int.Parse(scorebox.text);

        // Each zoom starts only at its start size, so one runs at a time and stops at its target.
        if (score_int > score1 && OrthographicCamera.orthographicSize == defaultcamerasize)
        {
            StartCoroutine(camerazoomaway(defaultcamerasize, targetcamerasize1));
        }
        else if (score_int > score2 && OrthographicCamera.orthographicSize == targetcamerasize1)
        {
            StartCoroutine(camerazoomaway(targetcamerasize1, targetcamerasize2));
        }


    }

    /// <summary>
    /// Adds one unit every 0.2 seconds, for example 20 to 30 in ten steps over two seconds.
    /// </summary>
    IEnumerator camerazoomaway(float startcamerasize, int endcamerasize)
    {
        for (i = 0; i < (endcamerasize - startcamerasize);i++ )
        {
            
            OrthographicCamera.orthographicSize += 1;
            yield return new WaitForSeconds(0.2f);
            Debug.Log("camera size" + OrthographicCamera.orthographicSize+"i"+i);
        }
    }
}
