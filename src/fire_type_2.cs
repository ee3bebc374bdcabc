/*
 * Works like the fire component but follows attack_type 2: it triggers fireon when the parent
 * enters that attack type and fireoff when it leaves. Start copies the parent's parentcanvas onto
 * this object.
 */
using UnityEngine;

public class fire_type_2 : MonoBehaviour
{
    public GameObject parentcharacter;
    int firing_2;

    void Start()
    {
    firing_2 = 0;
    //inherit parent gameobject's parent_canvas
    gameObject.GetComponent<control_character>().parentcanvas = (transform.parent).gameObject.GetComponent<control_character>().parentcanvas;

    parentcharacter = (transform.parent).gameObject;
    }


    void Update()
    {
        // The firing_2 latch sends each trigger once per transition, not every frame.
        if((transform.parent).gameObject.GetComponent<control_character>().attack_type == 2 && firing_2 == 0)
        {
            GetComponent<Animator>().SetTrigger("fireon");
            firing_2 = 1;
        }
        else if ((transform.parent).gameObject.GetComponent<control_character>().attack_type != 2 && firing_2 == 1)
        {
            GetComponent<Animator>().SetTrigger("fireoff");
            firing_2 = 0;
        }
    }
}
