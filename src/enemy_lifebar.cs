/*
 * Shrinks this bar's x scale to the share of life the tracked character has left, against the
 * life_point value read when the bar was enabled; 100 at enable and 25 now gives a scale of 0.25.
 */
using UnityEngine;

public class enemy_lifebar : MonoBehaviour
{
    public GameObject character;
    float character_initialhealth;

    void Start()
    {
        
    }

    
    void Update()
    {
        if(character.GetComponent<control_character>().life_point > 0)
        {
        transform.localScale = new Vector3(character.GetComponent<control_character>().life_point/character_initialhealth,transform.localScale.y, transform.localScale.z);
        }
        else
        {
        transform.localScale = new Vector3(0 ,transform.localScale.y, transform.localScale.z); 
        }
    }
    private void OnEnable()
    {
        character_initialhealth = character.GetComponent<control_character>().life_point;
    }
}
