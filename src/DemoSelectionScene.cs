/*
 * Shows a demo picker whose locks come from the saved DemoLock value. Choosing a demo shows the
 * Vrinfo panel and loads that scene seven seconds later. Escape goes back to menu2.
 */
using UnityEngine;
using UnityEngine.UI;

public class DemoSelectionScene : MonoBehaviour {
	public GameObject Vrinfo;
	string sceneName;
	public GameObject Text1, Text2, Lock1, Lock2;
	public Button b1, b2;
	public GameObject cmingSoon;
	void Awake(){
		// A value of 1 locks both entries, 2 unlocks only the first, and 3 unlocks both and shows
		// cmingSoon. Any other value, including an unset key read as 0, leaves every object as
		// placed.
		if(PlayerPrefs.GetInt("DemoLock")==1){
			Text1.SetActive(false);
			Text2.SetActive(false);
			Lock1.SetActive(true);
			Lock2.SetActive(true);
			b1.interactable=false;
			b2.interactable=false;
			cmingSoon.SetActive(false);
		}else if(PlayerPrefs.GetInt("DemoLock")==2){
			Text1.SetActive(true);
			Text2.SetActive(false);
			Lock1.SetActive(false);
			Lock2.SetActive(true);
			b1.interactable=true;
			b2.interactable=false;
			cmingSoon.SetActive(false);
		}else if(PlayerPrefs.GetInt("DemoLock")==3){
			Text1.SetActive(true);
			Text2.SetActive(true);
			Lock1.SetActive(false);
			Lock2.SetActive(false);
			b1.interactable=true;
			b2.interactable=true;
			cmingSoon.SetActive(true);
		}

	}
	void Update(){
		if(Input.GetKeyDown (KeyCode.Escape)){
			Application.LoadLevel("menu2");
		}
	}
	public void Demo(string s){
		Vrinfo.SetActive(true);
		sceneName=s;
		// sceneName is kept in a field because Invoke passes no arguments, so every pending lod
		// loads the latest choice.
		Invoke("lod",7);
	}
	void lod(){
		Application.LoadLevel(sceneName);
	}
}
