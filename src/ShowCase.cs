/*
 * Switches between a button view and a free-camera view. changeView flips sc, and Update applies
 * it each frame: it shows Next, Previous and Play with the main camera's camRot off, or hides them
 * with camRot on.
 */
using UnityEngine;

public class ShowCase : MonoBehaviour {

	private bool sc;

	public GameObject Nextb;
	public GameObject Previousb;
	public GameObject Play;
	private Vector3 rot;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(!sc){


			Nextb.SetActive(true);
			Previousb.SetActive(true);
			Play.SetActive(true);

			Camera.main.GetComponent<camRot>().enabled = false;

		}


		else if(sc){


			Nextb.SetActive(false);
			Previousb.SetActive(false);
			Play.SetActive(false);

			Camera.main.GetComponent<camRot>().enabled = true;

		}
	
	}

	public void changeView(){

		sc = !sc;
	}
}
