using UnityEngine;
using TouchControlsKit;

public class follow : MonoBehaviour {


    public int minx;
    public int maxX;
    public int minz;
    public int maxz;
	// Use this for initialization
	void Start () {
        

	}
    /// <summary>
    /// LateUpdate checks the position after this frame's movement.
    /// </summary>
    void LateUpdate()
    {
        // At any arena edge the jet turns 180 degrees about Y while it still heads out, so it turns
        // once even if it stays beyond the edge for a few frames. Z edges are checked before x, so
        // at most one turn happens per frame.
        if (transform.position.z >= maxz && transform.forward.z > 0)
        {



            transform.Rotate(new Vector3(0, 180f, 0));
            // Write the turned angles back into rot so JetController holds the new heading.
            GetComponent<JetController>().rot = transform.localEulerAngles;
        }

        else if (transform.position.z <= minz && transform.forward.z < 0)
        {
            
            transform.Rotate(new Vector3(0, 180f, 0));
            GetComponent<JetController>().rot = transform.localEulerAngles;

        }


        else if (transform.position.x >= maxX && transform.forward.x > 0)
        {
            transform.Rotate(new Vector3(0, 180f, 0));
            GetComponent<JetController>().rot = transform.localEulerAngles;

        }



        else if (transform.position.x <= minx && transform.forward.x < 0)
        {
           transform.Rotate(new Vector3(0, 180f, 0));
            GetComponent<JetController>().rot = transform.localEulerAngles;

        }



    }
   
}
