using UnityEngine;
using TouchControlsKit;

public class TigerRotorRotation : MonoBehaviour {

    public int speed;
    public bool x,y,z;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        
        // Only one axis spins: z wins over x, and y is used when neither flag is set.
        if (z)
        {
            transform.Rotate(0, 0 , Time.deltaTime * speed);
        }
        else if(x)
        {
            transform.Rotate( Time.deltaTime * speed, 0, 0);
        }
        else
        {
            transform.Rotate(0, Time.deltaTime *speed,0);
        }
	}
}
