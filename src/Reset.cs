using UnityEngine;

public class Reset : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnGUI () {
		// The button sits 15% from the left and 4% from the top and is 10% by 15% of the screen.
		// It reloads the current scene.
		if (GUI.Button (new Rect (Screen.width * 0.15f ,Screen.height*0.04f,Screen.width*0.10f,Screen.height*0.15f), "reset")) {
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
