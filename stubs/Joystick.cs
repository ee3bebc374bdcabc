// Stand-in for the on-screen joystick asset: the stick's tilt from -1 to 1 on each axis, set by
// whoever stands for the player's thumb.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public float Horizontal;
    public float Vertical;
}
