/*
 * Holds one character's combat state and turns input calls into that state plus Animator triggers.
 * Paired down and up methods set walking, block_type or attack_type and fire the matching trigger.
 * character_body reads these fields to apply or block damage. dead starts three blinks and then
 * destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class control_character : MonoBehaviour
{
    //state
    public int life_point;
    public int attack_point1;
    public int attack_point2;
    public int attack_point3;
    public int defend_point;
    /// <summary>
    /// 0 means no attack. 1 and 2 come from the first and second attack, and 3 from the special
    /// attack. Every attack up method resets it to 0, whichever attack was active.
    /// </summary>
    public int attack_type;
    /// <summary>
    /// 0 means no block, and 1 and 2 come from the two block buttons. Either block up method resets
    /// it to 0.
    /// </summary>
    public int block_type;
    public int walking;
    public GameObject parentcanvas;

    private Color hitcolor;
    private Color normalcolor;

    public int died = 0;

    // Start is called before the first frame update
    void Start()
    {
        // Both colors copy the sprite's starting tint and differ only in alpha, so the blink
        // switches between fully transparent and fully opaque.
        hitcolor = GetComponent<SpriteRenderer>().color;
        hitcolor.a = 0;
        normalcolor = GetComponent<SpriteRenderer>().color;
        normalcolor.a = 1;
        died = 0;
    }

    void Update()
    {
        // Destroys the character once its parentcanvas is inactive in the hierarchy, so spawned
        // characters vanish with their screen. parentcanvas must be set before the first Update.
        if (!parentcanvas.activeInHierarchy)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Sets life to 100 and clears attack, block and walking state.
    /// </summary>
    private void initialize_character()
   {
        life_point = 100;
        attack_type = 0; //default nothing
        block_type = 0; //default nothing
        walking = 0;
   }

    public void walk_stick_down()
    {
        walking = 1;
        this.GetComponent<Animator>().SetTrigger("walk_trigger");
    }

    public void walk_stick_up()
    {
        walking = 0;
        this.GetComponent<Animator>().SetTrigger("walk_end_trigger");
    }

    public void block1_icon_down()
    {
        block_type = 1;
        this.GetComponent<Animator>().SetTrigger("block1_trigger");
    }

    public void block2_icon_down()
    {
        block_type = 2;
        this.GetComponent<Animator>().SetTrigger("block2_trigger");
    }

    public void block1_icon_up()
    {
        block_type = 0;
        this.GetComponent<Animator>().SetTrigger("block1end_trigger");
    }

    public void block2_icon_up()
    {
        block_type = 0;
        this.GetComponent<Animator>().SetTrigger("block2end_trigger");
    }




    public void attack1_icon_down()
    {
        attack_type = 1;
        this.GetComponent<Animator>().SetTrigger("attack1_trigger");
    }

    public void attack2_icon_down()
    {
        attack_type = 2;
        this.GetComponent<Animator>().SetTrigger("attack2_trigger");
    }

    public void attack1_icon_up()
    {
        attack_type = 0;
        this.GetComponent<Animator>().SetTrigger("attack1end_trigger");
    }

    public void attack2_icon_up()
    {
        attack_type = 0;
        this.GetComponent<Animator>().SetTrigger("attack2end_trigger");
    }

    public void attacksp_icon_down()
    {
        attack_type = 3;
        this.GetComponent<Animator>().SetTrigger("attacksp_trigger");
    }

    public void attacksp_icon_up()
    {
        attack_type = 0;
        this.GetComponent<Animator>().SetTrigger("attackspend_trigger");
    }


    public void dead()
    {
        StartCoroutine(Flasher());
    }

    IEnumerator Flasher()
    {
        // Three cycles, each 0.2 seconds off and 0.2 seconds on, take 1.2 seconds before died
        // becomes 1 and the object is destroyed.
        for (int i = 0; i < 3; i++)
        {
            GetComponent<SpriteRenderer>().color = hitcolor;
            yield return new WaitForSeconds(.2f);
            GetComponent<SpriteRenderer>().color = normalcolor;
            yield return new WaitForSeconds(.2f);
        }
        died = 1;

        Destroy(gameObject);
    }
}
