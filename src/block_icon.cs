/*
 * Tracks whether a UI element is held and invokes one of two events in every frame: button_is_down
 * while it is held, button_is_up otherwise. Listeners therefore run repeatedly, not once per press
 * or release.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class block_icon : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{


    private bool pointerDown;

    public UnityEvent button_is_down;
    public UnityEvent button_is_up;

    public void OnPointerDown(PointerEventData eventData)
    {
        pointerDown = true;
        Debug.Log("OnPointerDown");
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        pointerDown = false;
        Debug.Log("OnPointerUp");
    }

    private void Update()
    {
        if (pointerDown)
        {
            button_is_down.Invoke();
        }
        else if(pointerDown == false)
        {
            button_is_up.Invoke();
        }
    }
}
