/*
 * Passes brake start, brake stop and landing requests to the JetController on the object tagged
 * "Player", looking it up anew on every call.
 */
using UnityEngine;
using TouchControlsKit;

public class brakeLanding : MonoBehaviour {




    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void StartBrake()
    {
        GameObject.FindGameObjectWithTag("Player").GetComponent<JetController>().StartBrake();


    }

    public void StopBrake()
    {
        GameObject.FindGameObjectWithTag("Player").GetComponent<JetController>().StopBrake();
    }

    public void LandingMechanism ()
    {
        GameObject.FindGameObjectWithTag("Player").GetComponent<JetController>().LandingMechanism();
    }
}
