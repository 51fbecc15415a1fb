/*
 * Drives a level-select map of markers named "1" to "5". Start aims the Pointer and Tracker
 * followers at the highest unlocked marker. Clicking a marker retargets them and shows Play as
 * locked or unlocked. load turns the selection into a scene name under the "level" pref and opens
 * mission2.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionNew : MonoBehaviour {


	public GameObject Pointer;
	public GameObject Tracker;

	/// <summary>
	/// Static, so every instance, one per marker, sees the last selection, and it keeps its value
	/// across scene loads.
	/// </summary>
	private static string temp;

	public Button Play;

	public GameObject LockIM;

	public Sprite Unlocked;
	public Sprite Locked;
	public AudioSource ad;
	public AudioClip click;
	public AudioClip clickb;

	// Use this for initialization
	void Start () {


		// The Inspector values are replaced by lookups by name.
		Pointer = GameObject.Find("Pointer");
		Tracker = GameObject.Find("Tracker");
		ad.Play();


	

		// A missing key counts as 1; values outside 1 to 5 leave temp and both targets unchanged.
		if(PlayerPrefs.GetInt("UnLockedLevel",1) == 1){

			temp = "1";
			Pointer.GetComponent<SmoothFollow2D1>().target = GameObject.Find("1").transform;
			Tracker.GetComponent<SmoothFollow2D1>().target = GameObject.Find("1").transform;
			Play.image.sprite = Unlocked;
			LockIM.SetActive(false);

		}

		else if(PlayerPrefs.GetInt("UnLockedLevel",1) == 2){


			temp = "2";
			Pointer.GetComponent<SmoothFollow2D1>().target = GameObject.Find("2").transform;
			Tracker.GetComponent<SmoothFollow2D1>().target = GameObject.Find("2").transform;
			Play.image.sprite = Unlocked;
			LockIM.SetActive(false);
			
		}

		else if(PlayerPrefs.GetInt("UnLockedLevel",1) == 3){


			temp = "3";
			Pointer.GetComponent<SmoothFollow2D1>().target = GameObject.Find("3").transform;
			Tracker.GetComponent<SmoothFollow2D1>().target = GameObject.Find("3").transform;
			Play.image.sprite = Unlocked;
			LockIM.SetActive(false);
			
		}

		else if(PlayerPrefs.GetInt("UnLockedLevel",1) == 4){


			temp = "4";
			Pointer.GetComponent<SmoothFollow2D1>().target = GameObject.Find("4").transform;
			Tracker.GetComponent<SmoothFollow2D1>().target = GameObject.Find("4").transform;
			Play.image.sprite = Unlocked;
			LockIM.SetActive(false);
			
		}

		else if(PlayerPrefs.GetInt("UnLockedLevel",1) == 5){


			temp = "5";
			Pointer.GetComponent<SmoothFollow2D1>().target = GameObject.Find("5").transform;
			Tracker.GetComponent<SmoothFollow2D1>().target = GameObject.Find("5").transform;
			Play.image.sprite = Unlocked;
			LockIM.SetActive(false);
			
		}

	
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.Escape)){

			Application.LoadLevel("store");

		}
	}

	void OnMouseDown(){
	
		if(gameObject.name != null){
			temp = gameObject.name;
			print(gameObject.name);
			ad.Play();

		}
		
		// The followers move to the clicked marker even when it turns out to be locked.
		Pointer.GetComponent<SmoothFollow2D1>().target = gameObject.transform;
		Tracker.GetComponent<SmoothFollow2D1>().target = gameObject.transform;

		if(temp == "1"){

			Play.image.sprite = Unlocked;
			LockIM.SetActive(false);
		}

		else if(temp == "2"  && PlayerPrefs.GetInt("UnLockedLevel", 0)>= 2){
		
			Play.image.sprite = Unlocked;
			LockIM.SetActive(false);
		}

		else if(temp == "3"  && PlayerPrefs.GetInt("UnLockedLevel", 0)>= 3){
			
			Play.image.sprite = Unlocked;
			LockIM.SetActive(false);
		}

		else if(temp == "4"  && PlayerPrefs.GetInt("UnLockedLevel", 0)>= 4){
			
			Play.image.sprite = Unlocked;
			LockIM.SetActive(false);
			
		}

		else if(temp == "5"  && PlayerPrefs.GetInt("UnLockedLevel", 0)>= 5){
			
			Play.image.sprite = Unlocked;
			LockIM.SetActive(false);
		}
		
		else {


			LockIM.SetActive(true);

			Play.image.sprite = Locked;
		}
	}

	public void load(){

		print(temp);
		// Uses the same unlock rule as OnMouseDown; marker 3, for example, stores "Scene3d".
		if(temp == "1"){

			PlayerPrefs.SetString("level" , "Scene1d");
			Application.LoadLevel("mission2");
		}

		else if(temp == "2"  && PlayerPrefs.GetInt("UnLockedLevel", 0)>= 2){
			
			PlayerPrefs.SetString("level" , "Scene2d");
			Application.LoadLevel("mission2");
		}
		
		else if(temp == "3"  && PlayerPrefs.GetInt("UnLockedLevel", 0)>= 3){
			
			PlayerPrefs.SetString("level" , "Scene3d");
			Application.LoadLevel("mission2");
		}
		
		else if(temp == "4"  && PlayerPrefs.GetInt("UnLockedLevel", 0)>= 4){
			
			PlayerPrefs.SetString("level" , "Scene4d");
			Application.LoadLevel("mission2");
		}
		
		else if(temp == "5"  && PlayerPrefs.GetInt("UnLockedLevel", 0)>= 5){
			
			PlayerPrefs.SetString("level" , "Scene5d");
			Application.LoadLevel("mission2");
		}

		else {

			// A locked or unset selection only vibrates and plays the rejection clip.
			Handheld.Vibrate();
			AudioSource.PlayClipAtPoint(clickb, Camera.main.transform.position , PlayerPrefs.GetFloat("sound"));
		}




		// Runs after every branch, so the click sounds with either outcome.
		AudioSource.PlayClipAtPoint(click, Camera.main.transform.position , PlayerPrefs.GetFloat("sound"));


	}


	public void back(){

		Application.LoadLevel("store");
	}
}
