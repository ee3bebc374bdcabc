/*
 * Turns holding a UI element into a character's special attack. Update adds frame time while the
 * pointer is down and shows the progress in fillImage. Releasing ends the attack only if the hold
 * reached requiredHoldTime.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class attacksp_icon : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public GameObject controled_character;

    private bool pointerDown;
    private float pointerDownTimer;

    [SerializeField]
    private float requiredHoldTime;

    [SerializeField]
    private Image fillImage;

    /// <summary>
    /// Set to 1 only once the hold threshold has fired, so a short tap never calls
    /// attacksp_icon_up.
    /// </summary>
    int attacking = 0;

    public void OnPointerDown(PointerEventData eventData)
    {
        pointerDown = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if(attacking == 1)
        {
            controled_character.GetComponent<control_character>().attacksp_icon_up();
            attacking = 0;
        }

        Reset();
    }

    
    private void Update()
    {
        if(pointerDown)
        {
            pointerDownTimer += Time.deltaTime;
            if(pointerDownTimer >= requiredHoldTime)
            {
                controled_character.GetComponent<control_character>().attacksp_icon_down();
                attacking = 1;
                Reset();
            }
            // Runs after a possible Reset, so once the threshold fires the fill shows 0 rather
            // than full. With requiredHoldTime 2 and a 1 second hold, it shows 0.5.
            fillImage.fillAmount = pointerDownTimer / requiredHoldTime;
        }
    }

    private void Reset()
    {
        pointerDown = false;
        pointerDownTimer = 0;
        fillImage.fillAmount = pointerDownTimer / requiredHoldTime;
    }
}
