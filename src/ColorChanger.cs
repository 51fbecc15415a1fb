/*
 * Makes this object's material pulse its alpha up and down between roughly 0.4 and 0.9. It steps
 * 0.01 per frame, so the pulse speed depends on frame rate.
 */
using UnityEngine;

public class ColorChanger : MonoBehaviour {
    Renderer myRenderer;
    bool glow;
    // Use this for initialization
    void Start ()
    {
	    myRenderer=GetComponent<Renderer>();
    }
	
	// Update is called once per frame
	void Update () {

        // The direction flips only past the bounds, which gives hysteresis. Falling from 0.9 to
        // below 0.4 takes about 50 frames.
        if (myRenderer.material.color.a < 0.4f)
        {
            glow = true;
        }
        else if (myRenderer.material.color.a > 0.9f)
        {
            glow = false;
        }
        if (glow)
        {
            myRenderer.material.color += new Color(0, 0, 0, 0.010f);
        }
        else
        {
            myRenderer.material.color -= new Color(0, 0, 0, 0.010f);
        }
	
	}
}
