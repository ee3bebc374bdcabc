using UnityEngine;

/// <summary>
/// Moves the fish along its local axes from joystick input at a constant moveSpeed.
/// </summary>
public class fishmove : MonoBehaviour
{
    //assigned movement speed and getting the joystick information
    public float moveSpeed;
    public Joystick joystick;

    //uses transform.translate to move the fish
    void Update()
    {
        // Normalising makes a partial stick tilt move at full speed; zero input gives a zero
        // vector, so the fish stays put.
        Vector3 direction = (transform.right * joystick.Horizontal + transform.up * joystick.Vertical).normalized;
        transform.Translate(direction * moveSpeed * Time.deltaTime);
    }
}
