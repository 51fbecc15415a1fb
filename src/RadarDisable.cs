/*
 * Switches off the Player's RadarSystem while this object is enabled and switches it back on when
 * the object is disabled.
 */
using UnityEngine;

public class RadarDisable : MonoBehaviour {


	RadarSystem rd;

	// Use this for initialization
	void Start () {

		if(GameObject.FindGameObjectWithTag("Player") != null){
			rd = GameObject.FindGameObjectWithTag("Player").GetComponent<RadarSystem>();
		}
	
	}

	void OnEnable () {
	


		if(GameObject.FindGameObjectWithTag("Player") != null){
			rd = GameObject.FindGameObjectWithTag("Player").GetComponent<RadarSystem>();
			rd.enabled = false;
		}
	
	}

	void OnDisable(){

		// rd stays null if no Player was found, so nothing is re-enabled.
		if(rd != null){
		
			rd.enabled = true;
		}
	
	}





	// Update is called once per frame
	void Update () {
	
	}
}
