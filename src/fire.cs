/*
 * Plays this object's fireon Animator trigger when the parent's control_character switches to
 * attack_type 3, and fireoff when it leaves 3. Start first copies the parent's parentcanvas onto
 * this object.
 */
using UnityEngine;

public class fire : MonoBehaviour
{
    public GameObject parentcharacter;
    int firing;

    void Start()
    {
    firing = 0;
    //inherit parent gameobject's parent_canvas
    gameObject.GetComponent<control_character>().parentcanvas = (transform.parent).gameObject.GetComponent<control_character>().parentcanvas;

    parentcharacter = (transform.parent).gameObject;
    }

    void Update()
    {
        // The firing latch sends each trigger once per change of state, not on every frame.
        if((transform.parent).gameObject.GetComponent<control_character>().attack_type == 3 && firing == 0)
        {
            GetComponent<Animator>().SetTrigger("fireon");
            firing = 1;
        }
        else if ((transform.parent).gameObject.GetComponent<control_character>().attack_type != 3 && firing == 1)
        {
            GetComponent<Animator>().SetTrigger("fireoff");
            firing = 0;
        }
    }
}
