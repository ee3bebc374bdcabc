/*
 * Forwards press and release on a UI element to the character's second block, calling
 * block2_icon_down and block2_icon_up on controled_character's control_character.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class block2button : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public GameObject controled_character;

    public void OnPointerDown(PointerEventData eventData)
    {
        controled_character.GetComponent<control_character>().block2_icon_down();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        controled_character.GetComponent<control_character>().block2_icon_up();
    }
}
