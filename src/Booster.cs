/*
 * Runs a limited, timed speed boost. While it is active, the player object is eased forward along
 * local z, camera motion blur is applied, and a UI image's fill shows how much of the current
 * charge is left. The number of charges lives in PlayerPrefs under "boosts", which is seeded to 4
 * on first run, and each drained charge lowers it by one. BoostStart records the start time and
 * Update counts down from it; BoostStop saves what is left, so the next press resumes. Pressing
 * with no charges pauses the game and opens a bundle panel, and HideBoosterBundle resumes play and
 * reloads the count.
 */
using UnityEngine;
using UnityEngine.UI;

public class Booster : MonoBehaviour {

    public float BoostTime;
    /// <summary>
    /// Seconds since the current press or refill; used only to derive RemainingTime.
    /// </summary>
    float elapsed=0;
    /// <summary>
    /// Time.time when the boost was last pressed or a charge was refilled.
    /// </summary>
    float t;
    public float RemainingTime;
    bool boost;
    public GameObject Player;
    public int Forwarddeviation;
    public int forwardLimit;
    public Image BoosterImage;
    /// <summary>
    /// Full length of one charge, taken from BoostTime in Start. BoostStop later overwrites
    /// BoostTime, but tt stays fixed as the bar's denominator and the refill length.
    /// </summary>
    float tt;
    public MotionBlur mb1;
    public MotionBlur mb2;
    public int BoosterCount;
    public GameObject BoosterBundle;
    public GameObject topBar;
    public AudioSource BoosterSound;
    public Text bst;

	void Start () {

        Player = GameObject.FindGameObjectWithTag("Player");


        if (!PlayerPrefs.HasKey("boosts"))
        {
            PlayerPrefs.SetInt("boosts",4);
        }

      BoosterCount = PlayerPrefs.GetInt("boosts");

        
        // Must be captured before anything changes BoostTime, because refills and fill ratios
        // depend on the original length.
        tt = BoostTime;

        RemainingTime = BoostTime;
        // Replaces any inspector value with the main camera's MotionBlur; Update writes to it
        // every frame.
        mb1 = Camera.main.GetComponent<MotionBlur>();

        if (BoosterCount == 0)
        {
            BoosterImage.fillAmount = 0;
            RemainingTime = 0;
        }
        else
        {
            BoosterImage.fillAmount = RemainingTime / tt;

        }

	}

    void Update()
    {
        // Fill is the fraction of one charge left: with tt 5 and 2 s remaining, the bar shows 0.4.
        if (RemainingTime > 0)
        {
            BoosterImage.fillAmount = RemainingTime /tt;
        }
        else if (RemainingTime <=0)
        {
            // Running out forces boost off even while the button is still held.
            boost = false;
            mb1.blurAmount = 0;
            BoosterImage.fillAmount = 0;
        }


        if (boost)
        {

            elapsed = Time.time - t;

            // After BoostStop, BoostTime already holds the leftover time, so counting again from a
            // fresh t resumes where the boost paused.
            RemainingTime = BoostTime - elapsed;

        }
      

        if (boost && RemainingTime > 0 && BoosterCount>0)
        {

            // Forward push happens only below forwardLimit. With z 0, Forwarddeviation 10 and a
            // 0.02 s frame, Lerp(0, 10, 0.04) moves z to 0.4.
            if (Player.transform.localPosition.z < forwardLimit)
            {
                Player.transform.localPosition = new Vector3(Player.transform.localPosition.x, Player.transform.localPosition.y, Mathf.Lerp(Player.transform.localPosition.z, (Player.transform.localPosition.z + Forwarddeviation), Time.deltaTime * 2));

            }

            // Blur is not ramped; it is reset each frame to deltaTime*40, which Lerp clamps to 1.
            // A 0.02 s frame gives 0.8.
            mb1.blurAmount = Mathf.Lerp(0.0f, 1, Time.deltaTime * 40.0f);

        }
        else if (RemainingTime <= 0.1f && BoosterCount>0)
        {
            // A charge has drained to 0.1 s or less. This branch also runs when boost is off, as
            // long as charges remain.
            BoosterCount--;

            // The stored count is decremented and BoosterCount is reread from it, so PlayerPrefs
            // wins over the local decrement.
            if (PlayerPrefs.GetInt("boosts") > 0)
            {
                PlayerPrefs.SetInt("boosts", PlayerPrefs.GetInt("boosts") - 1);

                BoosterCount = PlayerPrefs.GetInt("boosts");
                Debug.Log("boosts_cycle" + PlayerPrefs.GetInt("boosts").ToString());

            }

            // When charges remain, the bar refills to a full charge and the timer restarts, so a
            // held boost rolls into the next charge.
            if (BoosterCount > 0)
            {
                BoostTime = tt;

                RemainingTime = BoostTime;
                t = Time.time;
            }
        }



        // Not boosting: z eases back toward 0 and snaps to 0 if it dips below. For example, z 5
        // with deviation 10 and a 0.02 s frame gives Lerp(5, -5, 0.04) = 4.6.
        if (!boost)
        {
            if (Player != null)
            {

                if (Player.transform.localPosition.z > 0)
                {
                
                   Player.transform.localPosition = new Vector3(Player.transform.localPosition.x, Player.transform.localPosition.y, Mathf.Lerp(Player.transform.localPosition.z, (Player.transform.localPosition.z - Forwarddeviation), Time.deltaTime * 2));
                   
                }

                if(Player.transform.localPosition.z<0)
                {
                    Player.transform.localPosition = new Vector3(Player.transform.localPosition.x, Player.transform.localPosition.y,0);
                }
            }

            mb1.blurAmount = 0;

        }

    }


    public void BoostStart()
    {
        // boost and t are set even with no charges. Update still clears boost while RemainingTime
        // is 0.
        boost = true;
        t = Time.time;
        if (BoosterCount == 0 || PlayerPrefs.GetInt("boosts") == 0)
        {
            // The bundle panel is not offered once gui.MFail or gui.MComp is set.
            if (!gui.MFail && !gui.MComp)
            {
                showBoosterBundle();
            }

        }
        else
        {
            BoosterSound.enabled=true;
        }

    }


    public void BoostStop()
    {
        boost = false;

        // Keeps the unused time so the next BoostStart continues from it instead of from a full
        // charge.
        BoostTime = RemainingTime;
        BoosterSound.enabled = false;
    }


    public void showBoosterBundle()
    {
        // A timeScale of 0 freezes scaled time, including Time.time and the boost timer, until
        // HideBoosterBundle sets it back to 1.
        Time.timeScale = 0;
        BoosterBundle.SetActive(true);
        topBar.SetActive(false);
    }


    public void HideBoosterBundle()
    {
        boost = false;
        Time.timeScale = 1;
        // Reloads the count from PlayerPrefs. A positive value restores one full charge and a full
        // bar.
        BoosterCount = PlayerPrefs.GetInt("boosts");
        Debug.Log("boosts_hide" + PlayerPrefs.GetInt("boosts"));
        if (BoosterCount>0)
        {
            BoostTime = tt;
            RemainingTime = BoostTime;
            BoosterImage.fillAmount = RemainingTime / tt;
        }
      
        BoosterBundle.SetActive(false);
        topBar.SetActive(true);

    }

    void LateUpdate()
    {
        // On a gamepad, button 1 down starts the boost and button up stops it, mirroring the UI
        // calls.
        if (PlayerControlsSwitch.isGamePadStatus)
        {
            if (Input.GetButtonDown("joystick button 1"))
            {
                BoostStart();
            }
            else if(Input.GetButtonUp("joystick button 1"))
            {
                BoostStop();
            }
        }
    }

}
