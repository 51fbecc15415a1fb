using UnityEngine;

public class EcgGenerator : MonoBehaviour {

	public GameObject EcgPulse;
	// Use this for initialization
	void Start () {
		// Spawns a pulse at once and then every 6 seconds; each pulse destroys itself after 10, so
		// about two overlap.
		InvokeRepeating("Gen",0,6);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void Gen(){
		Instantiate(EcgPulse,new Vector3(transform.position.x,transform.position.y,transform.position.z),Quaternion.identity);
	}
}
