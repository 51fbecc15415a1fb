/*
 * Builds the level-select screen from saved progress. checker reads UnLockedLevel (1 when absent).
 * For each level that value reaches, it enables the button, hides the lock, shows the label and
 * shows the previous level's star bar filled from its saved value. ActiveMission marks the level
 * equal to UnLockedLevel by showing its Image1 and Image2 children. Escape or joystick button 11
 * returns to the menu2 scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Levels : MonoBehaviour {

    public Button Level1, Level2, Level3, Level4, Level5,Level6;
    
    public Image Star1, Star2, Star3, Star4, Star5, Star6;
    public Image Star1bg, Star2bg, Star3bg, Star4bg, Star5bg, Star6bg;

    public GameObject plane;
    public Vector3 pos;
    
    bool vbchk;

    void Awake()
    {
        // Captured in Awake, so it holds the camera's starting local position before any Start
        // runs.
        pos = Camera.main.transform.localPosition;
    }
    // Use this for initialization
	void Start () {
        checker();
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("joystick button 11"))
        {
            Application.LoadLevel("menu2");
        }
	}

    private void LateUpdate()
    {
    }

    //checking level

    public void checker()
    {
        //For Level 2
        if (PlayerPrefs.GetInt("UnLockedLevel", 1) >= 2)
        {
            // The blocks are independent, so reaching level n unlocks every button up to n.
            // Example: UnLockedLevel 4 unlocks Level2 to Level4 and shows Star1 to Star3. Stars
            // trail one level behind, so Star1 shows the value saved under star1.
            Level2.gameObject.GetComponent<Button>().enabled = true;
            // Lock and Text are found by child name, so each level button needs children with
            // exactly these names.
            Level2.gameObject.transform.FindChild("Lock").gameObject.GetComponent<Image>().enabled = false;
            Level2.gameObject.transform.FindChild("Text").gameObject.GetComponent<Text>().enabled = true;
            Star1.gameObject.SetActive(true);
            Star1bg.gameObject.SetActive(true);
            // The saved star value becomes the fill directly, defaulting to 0 when never saved.
            Star1.fillAmount = PlayerPrefs.GetFloat("star1", 0);
            // Runs once per block passed; every call gives the same result because it depends only
            // on the preference.
            ActiveMission();
        }
        //For Level 3
        if (PlayerPrefs.GetInt("UnLockedLevel", 1) >= 3)
        {
            Level3.gameObject.GetComponent<Button>().enabled = true;
            Level3.gameObject.transform.FindChild("Lock").gameObject.GetComponent<Image>().enabled = false;
            Level3.gameObject.transform.FindChild("Text").gameObject.GetComponent<Text>().enabled = true;
            Star2.gameObject.SetActive(true);
            Star2bg.gameObject.SetActive(true);
            Star2.fillAmount = PlayerPrefs.GetFloat("star2", 0);
            ActiveMission();
        }
        //For Level 4
        if (PlayerPrefs.GetInt("UnLockedLevel", 1) >= 4)
        {
            Level4.gameObject.GetComponent<Button>().enabled = true;
            Level4.gameObject.transform.FindChild("Lock").gameObject.GetComponent<Image>().enabled = false;
            Level4.gameObject.transform.FindChild("Text").gameObject.GetComponent<Text>().enabled = true;
            Star3.gameObject.SetActive(true);
            Star3bg.gameObject.SetActive(true);
            Star3.fillAmount = PlayerPrefs.GetFloat("star3", 0);
            ActiveMission();
        }
        //For Level 5
        if (PlayerPrefs.GetInt("UnLockedLevel", 1) >= 5)
        {
            Level5.gameObject.GetComponent<Button>().enabled = true;
            Level5.gameObject.transform.FindChild("Lock").gameObject.GetComponent<Image>().enabled = false;
            Level5.gameObject.transform.FindChild("Text").gameObject.GetComponent<Text>().enabled = true;
            Star4.gameObject.SetActive(true);
            Star4bg.gameObject.SetActive(true);
            Star4.gameObject.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("star4", 0);
            ActiveMission();
        }
        //For Level 6
        if (PlayerPrefs.GetInt("UnLockedLevel", 1) >= 6)
        {
            Level6.gameObject.GetComponent<Button>().enabled = true;
            Level6.gameObject.transform.FindChild("Lock").gameObject.GetComponent<Image>().enabled = false;
            Level6.gameObject.transform.FindChild("Text").gameObject.GetComponent<Text>().enabled = true;
            Star5.gameObject.SetActive(true);
            Star5bg.gameObject.SetActive(true);
            Star5.fillAmount = PlayerPrefs.GetFloat("star5", 0);
            ActiveMission();
        }
        //For Level 7
        if (PlayerPrefs.GetInt("UnLockedLevel", 1) >= 7)
        {
            // No seventh button exists here, so level 7 only reveals the sixth star bar.
            Star6.gameObject.SetActive(true);
            Star6bg.gameObject.SetActive(true);
            Star6.fillAmount = PlayerPrefs.GetFloat("star6", 0);
            ActiveMission();
        }
    }

    public void ActiveMission()
    {
        // Level1's markers are hidden once any later level is unlocked; at UnLockedLevel 1 this
        // method never runs and they keep their scene state.
        Level1.gameObject.transform.FindChild("Image1").gameObject.SetActive(false);
        Level1.gameObject.transform.FindChild("Image2").gameObject.SetActive(false);
        // Only values 2 to 5 mark a button; at 6 or more none is marked. Example: UnLockedLevel 3
        // marks Level3 only.
        if (PlayerPrefs.GetInt("UnLockedLevel", 1) == 2)
        {
            Level2.gameObject.transform.FindChild("Image1").gameObject.SetActive(true);
            Level2.gameObject.transform.FindChild("Image2").gameObject.SetActive(true);

        }
        else if (PlayerPrefs.GetInt("UnLockedLevel", 1) == 3)
        {
            Level3.gameObject.transform.FindChild("Image1").gameObject.SetActive(true);
            Level3.gameObject.transform.FindChild("Image2").gameObject.SetActive(true);

        }
        else if (PlayerPrefs.GetInt("UnLockedLevel", 1) == 4)
        {
            Level4.gameObject.transform.FindChild("Image1").gameObject.SetActive(true);
            Level4.gameObject.transform.FindChild("Image2").gameObject.SetActive(true);

        }
        else if (PlayerPrefs.GetInt("UnLockedLevel", 1) == 5)
        {
            Level5.gameObject.transform.FindChild("Image1").gameObject.SetActive(true);
            Level5.gameObject.transform.FindChild("Image2").gameObject.SetActive(true);

        }
      
    }
}
