/*
 * Runs a cockpit launch sequence. LoadLevel plays a click, opens the mission2 scene and stores the
 * chosen scene name under the "level" pref. canopyDown lowers the canopy, plays sounds and
 * schedules Load five seconds later. Load starts loading the stored scene asynchronously, and
 * Update then stretches the bar with its progress.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Mission : MonoBehaviour {

	public Animator Canopy;
	
	private bool chk = false;

	AsyncOperation asyncvar;

	public Transform bar;

	public AudioClip ButtonClick;

	public AudioClip CanopyDownSound;

	void Awake(){

		
		
	}


	// Use this for initialization
	void Start () {
		


	}
	
	// Update is called once per frame
	void Update () {

		if(asyncvar != null){
			// Progress runs from 0 to 1, so the bar's x scale grows to 2; halfway through the load
			// it is 1.
			bar.localScale = new Vector3(asyncvar.progress * 2f, bar.localScale.y, bar.localScale.z);
			
		}
	}

	// Load Level
	public void LoadLevel(string name){
		
		AudioSource.PlayClipAtPoint(ButtonClick, Camera.main.transform.position , PlayerPrefs.GetFloat("sound"));

		Application.LoadLevel("mission2");
		PlayerPrefs.SetString("level" , name);
		
	}
	
	
	public void Load(){
		
		
		asyncvar = Application.LoadLevelAsync(PlayerPrefs.GetString("level" , string.Empty));
		Lod();
		
	}
	
	
	public void canopyDown(){
		
		if(!chk){
			AudioSource.PlayClipAtPoint(ButtonClick, Camera.main.transform.position , PlayerPrefs.GetFloat("sound"));
			AudioSource.PlayClipAtPoint(CanopyDownSound, Camera.main.transform.position , PlayerPrefs.GetFloat("sound"));
			
			if(Canopy){
				
				Canopy.SetInteger("CockpitDown", 1);
				
			}
			
			// Invoke looks Load up by name; chk below makes repeat presses do nothing.
			Invoke("Load", 5f);
			
			chk = true;
			
			
		}
		
		
	}
	
	IEnumerator Lod(){
		
		yield return asyncvar;
		
	}

	
}
