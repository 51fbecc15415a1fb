using UnityEngine;

public class SoundController : MonoBehaviour {

	public SoundController(){
	}
	
	void Awake(){
		
		
		// Sets the volume only if an AudioSource exists. An unset "sound" pref gives 0.
		if(GetComponent<AudioSource>()){
			
			GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("sound");
		}

		
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
