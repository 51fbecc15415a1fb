/*
 * Tracks gamepad connection and a saved touch-controls setting. Update polls joystick names every
 * frame, writes the status labels and sets the static isGamePadStatus that other scripts read.
 * isTouchControls loads from and saves to the "GameControls" pref.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerControlsSwitch : MonoBehaviour {

	public static PlayerControlsSwitch instance;
	public bool jsConnectionStatus; //Is connected ? or not
	bool lastJsConnectionStatus;
	public Text statusText;







	public Text gamepad_status;
	public GameObject gamepad_dialogue;

	/// <summary>
	/// Static, so the dialogue opens on the first enable that has one assigned and not again while
	/// the app runs.
	/// </summary>
	public static bool is_gamePad_dialogue = true; // flag for gamepad dialogue;

	public static bool isGamePadStatus;
	void OnEnable()
	{
		instance = this;

		if (is_gamePad_dialogue && gamepad_dialogue) {
			
			is_gamePad_dialogue = false; // flag is false , request show dialogue i.e;
			gamepad_dialogue.SetActive (true);
		}

		UpdateFromPrefs();
	}

	bool varIsTouchControlsOnly = true;
	string IsTouchControlsString = "GameControls";
	public bool isTouchControls
	{
		get
		{
			return varIsTouchControlsOnly;
		}
		set
		{
			varIsTouchControlsOnly = value;
			UpdateIntoPrefs();
		}
	}
	
	void Update()
	{
		//Update the current Status
		int emptyNameCount = 0;
		int LoopingTo = Input.GetJoystickNames().Length;
		for (int i = 0; i < LoopingTo; i++)
		{
			if (Input.GetJoystickNames()[i].Equals(string.Empty)) emptyNameCount++;
		}

		// The pad counts as connected if any name is non-empty: the names {"", "Pad"} give true.
		jsConnectionStatus = (LoopingTo > 0 && emptyNameCount < LoopingTo);
		
		if (jsConnectionStatus != lastJsConnectionStatus)
		{
			lastJsConnectionStatus = jsConnectionStatus;
		}

		// Unlike jsConnectionStatus, this checks only the first name, so {"", "Pad"} shows
		// Disconnected here.
		if(Input.GetJoystickNames().Length > 0 && !Input.GetJoystickNames()[0].Equals (string.Empty)){
			
			if (statusText)
			{
				statusText.text = "Connected!";

				// isGamePadStatus changes only when statusText is assigned.
				isGamePadStatus = true;

				if(gamepad_status){
					gamepad_status.text = "Gamepad : Connected!";
				}
			}
		}

	 
		else
		{
			if (statusText)
			{
				statusText.text = "Disonnected!";
				isGamePadStatus = false;
			}
			if(gamepad_status){
				gamepad_status.text = "Gamepad : Disonnected!";
			}
		}
	}

	void UpdateIntoPrefs()
	{
		PlayerPrefs.SetInt(IsTouchControlsString, varIsTouchControlsOnly ? 1 : 0);
		PlayerPrefs.Save();
	}

	void UpdateFromPrefs()
	{
		// A missing key reads as 1, so touch controls default to on.
		varIsTouchControlsOnly = PlayerPrefs.GetInt(IsTouchControlsString,1) == 1;
	}
}
