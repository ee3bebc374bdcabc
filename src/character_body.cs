using UnityEngine;

/// <summary>
/// Hitbox that applies damage when a weapon trigger enters. Its parent must carry
/// control_character, since its canvas and ownership are read from there.
/// </summary>
public class character_body : MonoBehaviour
{
    //battle mechanic
    public GameObject character;
    public GameObject attackwave;


    public AudioClip fisheatenemy_sound;
    int thisisyourself = 0;
    int thisisdead = 0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // This is checked every frame rather than on a hit, so a life_point change from anywhere
        // also triggers dead(). It is called once, so a single blink runs.
        if(character.GetComponent<control_character>().life_point <= 0 && thisisdead == 0)
        {
            thisisdead = 1;
            character.GetComponent<control_character>().dead();
        }
    }

    //battle mechanic
    //if collided with another character's weapon
    //you get hurt ony the type of attack
    private void OnTriggerEnter2D(Collider2D other)
    { //"other.GetComponent..." is for script of the WEAPON-GAMEOBJ

        // Weapons owned by this character's parent are flagged, so its own shots never hurt it.
        if (other.GetComponent<fire>() != null)
        {
            if (other.GetComponent<fire>().parentcharacter == transform.parent.gameObject)
            {
                thisisyourself = 1;
            }
        }


        if (other.GetComponent<fire_type_2>() != null)
        {
            if (other.GetComponent<fire_type_2>().parentcharacter == transform.parent.gameObject)
            {
                thisisyourself = 1;
            }
        }


        if (thisisyourself == 0)
        {
            // A character at exactly 0 still takes hits and can go below zero.
            if (character.GetComponent<control_character>().life_point >= 0)
            {
                //arrow part
                if (other is CircleCollider2D)
                {
                    soundmanager.instance.PlaySingle(fisheatenemy_sound);

                    //instantiate explosive, random coor around myself (+-0.05f is fine)
                    GameObject clone = Instantiate(attackwave, new Vector2(transform.position.x, transform.position.y + Random.Range(-0.2f, 0.2f)), Quaternion.identity);
                    // The hit effect gets the same canvas as the struck character.
                    clone.GetComponent<self_destroy2>().parentcanvas = transform.parent.gameObject.GetComponent<control_character>().parentcanvas;

                    //character guard dynamically BEFORE taking another damage
                    if (character.GetComponent<control_character>().block_type == 1)
                    {
                        //receive no damage
                        character.GetComponent<control_character>().life_point = character.GetComponent<control_character>().life_point;
                    }
                    else
                    {
                        // Damage follows the attacker's current attack_type. A weapon whose
                        // attack_type is 0 plays the sound and effect but deals nothing. The
                        // weapon's object must carry control_character.
                        if (other.GetComponent<control_character>().attack_type == 1)
                        {
                            // With life 100 and attack_point1 15, 85 remains.
                            character.GetComponent<control_character>().life_point = character.GetComponent<control_character>().life_point - other.GetComponent<control_character>().attack_point1;
                        }
                        else if (other.GetComponent<control_character>().attack_type == 2)
                        {
                            character.GetComponent<control_character>().life_point = character.GetComponent<control_character>().life_point - other.GetComponent<control_character>().attack_point2;
                        }
                        else if (other.GetComponent<control_character>().attack_type == 3)
                        {
                            character.GetComponent<control_character>().life_point = character.GetComponent<control_character>().life_point - other.GetComponent<control_character>().attack_point3;
                        }
                    }
                }
                //laser sword part
                else if (other is BoxCollider2D)
                {
                    soundmanager.instance.PlaySingle(fisheatenemy_sound);


                    //instantiate explosive, random coor around myself (+-0.05f is fine)
                    GameObject clone = Instantiate(attackwave, new Vector2(transform.position.x, transform.position.y + Random.Range(-0.2f, 0.2f)), Quaternion.identity);
                    clone.GetComponent<self_destroy2>().parentcanvas = transform.parent.gameObject.GetComponent<control_character>().parentcanvas;


                    //character guard dynamically BEFORE taking another damage
                    if (character.GetComponent<control_character>().block_type == 2)
                    {
                        //receive no damage
                        character.GetComponent<control_character>().life_point = character.GetComponent<control_character>().life_point;
                    }
                    else
                    {
                        if (other.GetComponent<control_character>().attack_type == 1)
                        {
                            character.GetComponent<control_character>().life_point = character.GetComponent<control_character>().life_point - other.GetComponent<control_character>().attack_point1;
                        }
                        else if (other.GetComponent<control_character>().attack_type == 2)
                        {
                            character.GetComponent<control_character>().life_point = character.GetComponent<control_character>().life_point - other.GetComponent<control_character>().attack_point2;
                        }
                        else if (other.GetComponent<control_character>().attack_type == 3)
                        {
                            character.GetComponent<control_character>().life_point = character.GetComponent<control_character>().life_point - other.GetComponent<control_character>().attack_point3;
                        }
                    }

                }
                

                
            }
            else if (character.GetComponent<control_character>().life_point < 0)
            {
            }

        }
        // Cleared after every contact, so the own-weapon flag never carries over to the next
        // collision.
        thisisyourself = 0;
    }
}
