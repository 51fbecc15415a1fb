/*
 * Controls a screen that chooses between demo and gamepad play. setString records the choice in st
 * and highlights its selector, and loadScene opens the matching scene. LateUpdate handles back
 * input and keeps the gamepad button usable only while PlayerControlsSwitch reports a connected
 * pad.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectionScene : MonoBehaviour {

	public AudioClip click;
	public GameObject tex;

	public GameObject VrInfo;
	public static bool vrinfochk;
	public GameObject GamePadButton;

	public string st;

	public GameObject GamePadSelector;
	public GameObject DemoSlectr;

	void Awake(){

		if(PlayerPrefs.GetInt("remove_ads") == 0) {


			AdsManager.Instance.hideBanner();

		}
	}

	// Use this for initialization
	void Start () {

		st = "demo";
		DemoSlectr.SetActive(true);

	}

	void LateUpdate()
	{
		

		if (Input.GetKeyDown (KeyCode.Escape) || Input.GetButtonDown("joystick button 11")) {

			AudioSource.PlayClipAtPoint(click, Camera.main.transform.position , PlayerPrefs.GetFloat("sound"));
			this.back();
		}


		// Polled every frame, so the button follows the pad being plugged in or out.
		if(PlayerControlsSwitch.isGamePadStatus){


			GamePadButton.GetComponent<Button>().interactable  = true;
			tex.SetActive(false);

		}

		else{
			GamePadButton.GetComponent<Button>().interactable  = false;
			tex.SetActive(true);
			
		}


	}

	void ads(){

	}
	
	
		
	public void LoadMissions(){

			// Without a connected pad the call does nothing, even when "gp" is selected.
			if(PlayerControlsSwitch.isGamePadStatus){
			
				Application.LoadLevel("Missions");

			}
		
	}

	public void back(){

		Application.LoadLevel("menu2");
	}

	void lod(){
		
		Application.LoadLevel("SceneDemo");
	}

	public void setString(string s){

			st = s;
			
			// Strings other than "demo" and "gp" set st but leave both selectors as they were.
			if(st == "demo"){
				DemoSlectr.SetActive(true);
				GamePadSelector.SetActive(false);
				
			}
			
			else if(st == "gp"){
				DemoSlectr.SetActive(false);
				GamePadSelector.SetActive(true);
				
			}



	}

	public void loadScene(){

		if(st == "gp"){
			
			LoadMissions();
			
		}
		else if(st == "demo"){
			
			Application.LoadLevel("DemoSceneSelection");

		}
		
	}




	
	
	

}
