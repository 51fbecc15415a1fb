using UnityEngine;



public class hfhhf : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // Moves forward in local space at 10 units per second, whatever the frame rate.
        transform.Translate(Vector3.forward * Time.deltaTime * 10);
		
	}
}
