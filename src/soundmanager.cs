using UnityEngine;

/// <summary>
/// Plays the fight game's sound effects on one AudioSource.
/// </summary>
public class soundmanager : MonoBehaviour
{
    //assigned in unity
    public AudioSource efxSource;

    //for the singleton
    public static soundmanager instance = null;

    void Awake()
    {
        //its a singleton
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(this.gameObject);
        }
    }

    //plays the clip once
    public void PlaySingle(AudioClip clip)
    {
        efxSource.clip = clip;
        efxSource.Play();
    }
}
