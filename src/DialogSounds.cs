using UnityEngine;

public class DialogSounds : MonoBehaviour {
     void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Pauses all game audio while this dialog is active and resumes it when the dialog closes.
	/// </summary>
	void OnEnable() {
		AudioListener.pause = true;
	}

	void OnDisable() {
		AudioListener.pause = false;
	}
}
