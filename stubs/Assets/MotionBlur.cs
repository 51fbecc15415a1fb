// Stand-in for the MotionBlur image effect (Standard Assets): a component whose blurAmount and
// enabled the scripts set; nothing is drawn.
using UnityEngine;

public class MotionBlur : MonoBehaviour
{
    public float blurAmount;
}
