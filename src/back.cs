using UnityEngine;
using TouchControlsKit;

public class back : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	  // Escape also catches the Android back button and returns to menu2.
	  if(Input.GetKeyDown(KeyCode.Escape))
        {

            Application.LoadLevel("menu2");
        }
	}





   
   
	  
}
