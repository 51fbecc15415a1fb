/*
 * Variant of the timed, charge-limited boost that raises the jet's speed instead of moving the
 * player object. Charges are stored in PlayerPrefs "boosts" (seeded to 4), and the remaining time
 * of the current charge drives a UI fill. While boosting, JetController.sp is multiplied up each
 * frame and the camera's MotionBlur component is enabled and blurred; when not boosting, the
 * component is disabled. BoostStart and BoostStop time the boost, and an empty charge count pauses
 * the game behind a bundle panel. HideBoosterBundle rebuilds the bar from the stored count.
 */
using UnityEngine;
using UnityEngine.UI;

public class Booster1 : MonoBehaviour {

  public float BoostTime;
    float elapsed=0;
    float t;
    public float RemainingTime;
    bool boost;
    public GameObject Player;
    public int Forwarddeviation;
    public int forwardLimit;
    public Image BoosterImage;
    /// <summary>
    /// Seconds in one charge, first copied from BoostTime and later set to 5 by HideBoosterBundle;
    /// it is the fill denominator and the refill length.
    /// </summary>
    float tt;
    /// <summary>
    /// Unlike Booster, Start never assigns this, so it must be set in the inspector before Update
    /// runs.
    /// </summary>
    public MotionBlur mb1;
    public MotionBlur mb2;
    public int BoosterCount;
    public GameObject BoosterBundle;
    public GameObject topBar;
    public AudioSource BoosterSound;
    public Text bst;
	// Use this for initialization
	void Start () {

        Player = GameObject.FindGameObjectWithTag("Player");


        if (!PlayerPrefs.HasKey("boosts"))
        {
            PlayerPrefs.SetInt("boosts",4);
        }

      BoosterCount = PlayerPrefs.GetInt("boosts");

        
        // Captured before BoostStop can overwrite BoostTime with leftover time.
        tt = BoostTime;

        RemainingTime = BoostTime;

        Invoke("MBactive", 1);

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

    void MBactive()
    {
    }

    void Update()
    {
        if (RemainingTime > 0)
        {
            BoosterImage.fillAmount = RemainingTime /tt;
        }
        else if (RemainingTime <=0)
        {
            // Running out clears boost even if the button is still held.
            boost = false;
            mb1.blurAmount = 0;
            BoosterImage.fillAmount = 0;
        }


        if (boost)
        {

            elapsed = Time.time - t;

            // Resumes from the leftover time that BoostStop saved into BoostTime.
            RemainingTime = BoostTime - elapsed;

        }
      

        if (boost && RemainingTime > 0 && BoosterCount>0)
        {

            // Speed grows 10% per frame while below 1.3 × speedmax. The check comes before the
            // multiply, so it can overshoot: with sp 100 and speedmax 100, the steps are 110, 121,
            // then 133.1, and then it stops.
            if (Player.GetComponent<JetController>().sp < Player.GetComponent<JetController>().speedmax * 1.3f)
            {
              
                Player.GetComponent<JetController>().sp = Player.GetComponent<JetController>().sp * 1.1f;
                

            }

           // The component is switched on during a boost and off whenever boost is false.
           mb1.enabled = true;
           
            // Set fresh each frame to deltaTime*40, which Lerp clamps to 1. A 0.02 s frame gives
            // 0.8.
            mb1.blurAmount = Mathf.Lerp(0.0f, 1, Time.deltaTime * 40.0f);



        }
        else if (RemainingTime <= 0.1f && BoosterCount>0)
        {
            // A charge has run out (0.1 s or less). The local count drops, then is resynced from
            // the decremented PlayerPrefs value.
            BoosterCount--;

            if (PlayerPrefs.GetInt("boosts") > 0)
            {
                PlayerPrefs.SetInt("boosts", PlayerPrefs.GetInt("boosts") - 1);

                BoosterCount = PlayerPrefs.GetInt("boosts");
                Debug.Log("boosts_cycle" + PlayerPrefs.GetInt("boosts").ToString());

            }

            // With charges left, a full charge is restored and the timer restarts, so a held boost
            // continues.
            if (BoosterCount > 0)
            {
                BoostTime = tt;

                RemainingTime = BoostTime;
                t = Time.time;
            }
        }



        if (!boost)
        {
            if (Player != null)
            {

                // The Player null check only guards this line; the blur amount below is zeroed
                // regardless.
                mb1.enabled = false;
            }

            mb1.blurAmount = 0;
            
        }

    }


    public void BoostStart()
    {
        boost = true;
        t = Time.time;
        // A press with no charges still marks boost true, but opens the bundle panel unless the
        // mission has failed or completed.
        if (BoosterCount == 0 || PlayerPrefs.GetInt("boosts") == 0)
        {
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

        // Saves the unused seconds so the next press resumes the same charge.
        BoostTime = RemainingTime;
        BoosterSound.enabled = false;
    }


    public void showBoosterBundle()
    {
        // Freezes scaled time, and the boost timer with it, while the panel is open.
        Time.timeScale = 0;
        BoosterBundle.SetActive(true);
        topBar.SetActive(false);

    }


    public void HideBoosterBundle()
    {
        boost = false;
        Time.timeScale = 1;
        BoosterCount = PlayerPrefs.GetInt("boosts");
        Debug.Log("boosts_hide" + PlayerPrefs.GetInt("boosts"));
        if (BoosterCount>0)
        {
             // Rebuilds the bar at 5 s per charge. For example, 3 charges give RemainingTime 15
             // and a fill of 3, which the Image clamps to a full bar. The next press boosts for a
             // full charge.
             tt = 5;
             BoostTime = tt;
            RemainingTime = BoosterCount * tt;
            BoosterImage.fillAmount = RemainingTime / tt;
        }
      
        BoosterBundle.SetActive(false);
        topBar.SetActive(true);

    }


}
