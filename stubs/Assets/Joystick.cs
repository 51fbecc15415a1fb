// Stand-in for the on-screen Joystick asset: position is the stick's offset, which the jet adds
// to its steering input; the host sets it as the player's thumb would.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public Vector2 position;
}
