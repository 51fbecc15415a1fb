using UnityEngine;

public class MusicController : MonoBehaviour {

	public MusicController(){
	}

	void Awake(){

		

		// Applies the saved "music" volume once. If nothing is saved, GetFloat returns 0 and the
		// source starts muted.
		GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("music");

	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
