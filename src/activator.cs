using UnityEngine;
using TouchControlsKit;

public class activator : MonoBehaviour {

    public GameObject  ToActive;
    public float tim;


	// Use this for initialization
	void Start () {
        // tim is in seconds. ToActive is switched on once, after that delay.
        Invoke("Activate", tim);
	}
    void Activate()
    {
        ToActive.SetActive(true);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
