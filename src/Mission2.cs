/*
 * Runs a cockpit launch sequence with an extra information pause. canopyDown plays sounds, lowers
 * the canopy and calls Load after 2.5 seconds. Load shows VrInfo and calls ld 7 seconds later. ld
 * starts the asynchronous load of the scene named in the "level" pref, and Update draws that
 * load's progress on the bar.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Mission2 : MonoBehaviour {
	
	public Animator Canopy;
	
	private bool chk = false;
	
	AsyncOperation asyncvar;
	
	public Transform bar;
	
	public AudioClip ButtonClick;
	
	public AudioClip CanopyDownSound;

	private bool chk1;

	public GameObject VrInfo;
	
	void Awake(){

		if(PlayerPrefs.GetInt("remove_ads") == 0) {

			
			

		}

		chk1 = false;
	
		
	}
	
	
	// Use this for initialization
	void Start () {



		if(PlayerPrefs.GetInt("remove_ads") == 0) {



		}
		
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(asyncvar != null){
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
		
		// chk1 limits the VrInfo activation and the scheduled ld to a single run, even if Load is
		// called again.
		if(!chk1) {
		

			VrInfo.SetActive(true);

			if(PlayerPrefs.GetInt("remove_ads") == 0) {

				


			}

			
			// From the canopy press, loading begins about 2.5 + 7 = 9.5 seconds later.
			Invoke("ld" , 7f);
			chk1 = true;

		}
		
		
	}

	public void ld() {


		asyncvar = Application.LoadLevelAsync(PlayerPrefs.GetString("level" , string.Empty));
		Lod();

	}
	
	
	public void canopyDown(){
		
		if(!chk){
			AudioSource.PlayClipAtPoint(ButtonClick, Camera.main.transform.position , PlayerPrefs.GetFloat("sound"));
			AudioSource.PlayClipAtPoint(CanopyDownSound, Camera.main.transform.position , PlayerPrefs.GetFloat("sound"));
			
			if(Canopy){
				
				print(Canopy.GetInteger("CockpitDown"));
				Canopy.SetInteger("CockpitDown", 1);
				print(Canopy.GetInteger("CockpitDown"));
			}
			
			Invoke("Load", 2.5f);
			
			chk = true;
			
			
		}
		
		
	}
	
	IEnumerator Lod(){
		
		yield return asyncvar;
		
	}
}
