/*
 * Drives the in-mission heads-up display and decides when a mission ends. Update watches the scene
 * each frame: when no object tagged EnemyJet is left it records level progress and shows MC, and
 * when the Mover reaches EndPoint or the Player is gone it shows MF and moves on to AdScene. It
 * also runs the guided-missile button, whose ammo is kept in PlayerPrefs under "guidedmissile",
 * and a staged pause (pause, mediation, timeStop) that unpause can cancel. LateUpdate lets a
 * gamepad step through four button menus by toggling Button.interactable, and the fields p, MFail
 * and MComp are static, so they outlive a scene load until Start resets them.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Many of the other GameObjects are found by tag at the moment of use (Player, Mover, cva,
/// guided), so a scene needs those tags for the calls below to find anything.
/// </summary>
public class gui : MonoBehaviour {



    /// <summary>
    /// MC is activated when the mission is completed, and it blocks both the failure branch and
    /// unpause while it is active.
    /// </summary>
    public GameObject MC;
    /// <summary>
    /// MF is activated on failure, and while it is active the completion check in Update cannot
    /// fire.
    /// </summary>
    public GameObject MF;
    /// <summary>
    /// Waypoint index of the hoMove1 on the Mover; reaching it counts as failure.
    /// </summary>
    public int EndPoint;
    public UnityEngine.UI.Text speedText;
    public UnityEngine.UI.Text AltitudeText;
    public GameObject Altmeter;
    public GameObject Speedmeter;
    public GameObject pointer;

    /// <summary>
    /// Time.time of the last guided shot (or of Start), used for the 1.5 s cooldown in
    /// FireGMissile.
    /// </summary>
    float t;

    public UnityEngine.UI.Image Lmissile;
    public UnityEngine.UI.Image Rmissile;

    /// <summary>
    /// Set by pause and cleared by unpause; while it is true the failure branch in Update is
    /// skipped.
    /// </summary>
    public static bool p;
    public GameObject PauseMenu;
    public GameObject TopBar;


    /// <summary>
    /// One-shot latch set by both the completion and the failure branches, so each mission ends
    /// only once even though Update keeps running.
    /// </summary>
    bool flag = false;

    /// <summary>
    /// MFail and MComp are static, so Start clears them, otherwise a value from the previous scene
    /// would block pause in the new one.
    /// </summary>
    public static bool MFail;
    public static bool MComp;


    /// <summary>
    /// Found by the "guided" tag in Start, which overwrites any value assigned in the Inspector.
    /// </summary>
    public WeaponLauncher GuidedMissile;
    public UnityEngine.UI.Button GuidedFire;
    public UnityEngine.UI.Button GuidedFireFiller;

    public GameObject GMissileBundle;
    public GameObject MissileBundle;
    public GameObject BoosterBundle;

    public Animator Filler;

    /// <summary>
    /// Keeps the failure voice lines from being scheduled more than once.
    /// </summary>
    bool chk;
    /// <summary>
    /// Keeps the one-target-remaining callout to a single Invoke per scene.
    /// </summary>
    bool chk2;
    /// <summary>
    /// Set only by timeStop, so Escape cannot unpause until the staged pause has fully run.
    /// </summary>
    bool Pchk;
    /// <summary>
    /// Colors saved by pause and put back by unpause.
    /// </summary>
    Color guidedFireColor, guidedFillerColor;


    /// <summary>
    /// Runs before Start; it clears MainMenuController.adck and grabs the crosshair before the
    /// first frame.
    /// </summary>
    void Awake()
    {
        MainMenuController.adck = false;
     
        // Crshr is public but overwritten here, so the object tagged Crosshair wins over any
        // Inspector value.
        Crshr = GameObject.FindGameObjectWithTag("Crosshair");

        // GetInt returns 0 for a missing key, so banners are hidden unless "remove_ads" has been
        // set to a nonzero value.
        if(PlayerPrefs.GetInt("remove_ads")==0)
        {
            AdsManager.Instance.hideBanner();
            AdsManager.Instance.hideLargeNativeAd();
        }

    }
	// Use this for initialization
	void Start () {

        // timeScale is global and persists across scene loads, so a scene entered from a paused or
        // frozen one would otherwise stay slowed.
        Time.timeScale = 1;
        MComp = false;
        MFail = false;
        p = false;
        // Starting the cooldown clock here means the first guided shot is accepted only 1.5 s
        // after the scene starts.
        t = Time.time;

        GuidedMissile = GameObject.FindGameObjectWithTag("guided").GetComponent<WeaponLauncher>();

        // First run only: two guided missiles are granted; later runs keep whatever count was
        // saved.
        if (!PlayerPrefs.HasKey("guidedmissile"))
        {
            // It's first time, do something specific:
            PlayerPrefs.SetInt("guidedmissile", 2);
        }

        // The launcher's Ammo mirrors the saved count; FireGMissile and closeGMissileBundle
        // resynchronize it the same way.
        GuidedMissile.Ammo = PlayerPrefs.GetInt("guidedmissile");


        // Pulses the filler animation: "fill" is true now and disFiller sets it false 1 s later.
        Filler.SetBool("fill", true);
        Invoke("disFiller", 1f);
    
    }


    /// <summary>
    /// Real-time stamp taken by dialg when time is frozen; Update waits 4 real seconds after it
    /// before loading.
    /// </summary>
    float endTime;
    bool autoReloadScene;
    bool autoReloadNextScene;
    /// <summary>
    /// Stops the load from being started again on later frames while the scene is still changing.
    /// </summary>
    bool autoLoading;
	// Update is called once per frame
	void Update () {

        // Time.timeScale is 0 after dialg, so the wait uses realtimeSinceStartup, which ignores
        // the time scale; with endTime = 100 the load starts on the first frame after 104.
        if (autoReloadScene)
        {
            print("reloading");
            if (Time.realtimeSinceStartup > endTime + 4 && !autoLoading)
            {
                // Stores the current build index under "SceneNumber" before moving to AdScene, so
                // the same level is named again.
                PlayerPrefs.SetInt("SceneNumber", Application.loadedLevel);
                autoLoading = true;
                Application.LoadLevel("AdScene");
            }
        }

        // Same wait as above, but it stores the next build index (current + 1) and restores
        // timeScale to 1 before loading.
        if (autoReloadNextScene)
        {
            print("reloadingnext");
            if (Time.realtimeSinceStartup > endTime + 4 && !autoLoading)
            {
                PlayerPrefs.SetInt("SceneNumber", Application.loadedLevel+1);
                autoLoading = true;
                Time.timeScale = 1;
                Application.LoadLevel("AdScene");
            }
        }

        // The filler image shows only while at least one guided missile remains.
        if (GuidedMissile.Ammo ==0)
        {
            GuidedFireFiller.image.enabled = false;
        }
        else
        {
            GuidedFireFiller.image.enabled = true;
        }





        // In these two scenes a voice line is queued 2.1 s after exactly one EnemyJet remains;
        // chk2 makes it happen once.
        if (Application.loadedLevelName == "Scene2" || Application.loadedLevelName == "Scene4")
        {
            if (!chk2 && GameObject.FindGameObjectsWithTag("EnemyJet").Length == 1)
            {
                Invoke("OneRemaining", 2.1f);
                chk2 = true;
            }
        }

        // Completion needs no EnemyJet left, MF not shown, no earlier ending (flag) and none of
        // the three bundle panels open.
        if (GameObject.FindGameObjectsWithTag("EnemyJet").Length == 0 && !MF.activeInHierarchy && !flag && !BoosterBundle.activeInHierarchy && !MissileBundle.activeInHierarchy && !GMissileBundle.activeInHierarchy)
        {
            
             // Set at once even though MC may appear only 4 s later, so pause is refused during
             // that delay.
             MComp = true;
             // With a MissionComplete object present, the ending plays through finalCam and dialg
             // after a 4 s delay; without it, MC is shown at once.
             if (GameObject.FindGameObjectWithTag("MissionComplete") != null)
            {
                // Turns off CameraSwitch.c, which also makes the altimeter and speed display below
                // visible.
                GetComponent<CameraSwitch>().c = false;

                if (GameObject.Find("Crosshair camera") != null)
                {
                    GameObject.Find("Crosshair camera").SetActive(false);
                }

                if (Crshr != null)
                {
                    Crshr.GetComponent<Renderer>().enabled = false;
                }
                if (finalCam)
                {
                    finalCam.SetActive(true);
                }

                TopBar.SetActive(false);
                // dialg plays the voice line, shows MC, freezes time and starts the auto-advance
                // timer.
                Invoke("dialg", 4f);
            }

            else
            {
                MC.SetActive(true);
                TopBar.SetActive(false);
            }

            // Latched here, after both branches, so the progress saving below also runs only once.
            flag = true;


            // Each of Scene1 to Scene6 raises "UnLockedLevel" to its own number + 1 and stores a
            // star value; other scene names save nothing here.
            if (Application.loadedLevelName == "Scene1")
            {
                // The unlock level is only ever raised: finishing Scene1 when 4 is already stored
                // keeps 4, and a missing key counts as 1.
                if (PlayerPrefs.GetInt("UnLockedLevel", 1) < 2)
                {

                    PlayerPrefs.SetInt("UnLockedLevel", 2);
                }

                // The star value is the Timer's RemainingTime divided by its gameTime, such as 45
                // / 90 = 0.5; it is overwritten on every completion, even by a lower value.
                PlayerPrefs.SetFloat("star1", (this.gameObject.GetComponent<Timer>().RemainingTime / this.gameObject.GetComponent<Timer>().gameTime));
            }

            else if (Application.loadedLevelName == "Scene2")
            {
                if (PlayerPrefs.GetInt("UnLockedLevel", 1) < 3)
                {

                    PlayerPrefs.SetInt("UnLockedLevel", 3);
                }

                PlayerPrefs.SetFloat("star2", (this.gameObject.GetComponent<Timer>().RemainingTime /this.gameObject.GetComponent<Timer>().gameTime));
            }

            else if (Application.loadedLevelName == "Scene3")
            {
                if (PlayerPrefs.GetInt("UnLockedLevel", 1) < 4)
                {

                    PlayerPrefs.SetInt("UnLockedLevel", 4);
                }
                PlayerPrefs.SetFloat("star3", (this.gameObject.GetComponent<Timer>().RemainingTime /this.gameObject.GetComponent<Timer>().gameTime));
            }

            else if (Application.loadedLevelName == "Scene4")
            {
                if (PlayerPrefs.GetInt("UnLockedLevel", 1) < 5)
                {

                    PlayerPrefs.SetInt("UnLockedLevel", 5);
                }
                PlayerPrefs.SetFloat("star4", (this.gameObject.GetComponent<Timer>().RemainingTime /this.gameObject.GetComponent<Timer>().gameTime));
            }

            else if (Application.loadedLevelName == "Scene5")
            {
                if(PlayerPrefs.GetInt("UnLockedLevel",1) <6)
                {

                    PlayerPrefs.SetInt("UnLockedLevel", 6);
                }
                PlayerPrefs.SetFloat("star5", (this.gameObject.GetComponent<Timer>().RemainingTime /this.gameObject.GetComponent<Timer>().gameTime));
            }

            else if (Application.loadedLevelName == "Scene6")
            {
                if (PlayerPrefs.GetInt("UnLockedLevel", 1) < 7)
                {

                    PlayerPrefs.SetInt("UnLockedLevel", 7);
                }
                PlayerPrefs.SetFloat("star6", (this.gameObject.GetComponent<Timer>().RemainingTime /this.gameObject.GetComponent<Timer>().gameTime));
            }



            // The demo scenes keep their own "DemoLock" counter, and a missing key reads as 0.
            if (Application.loadedLevelName == "SceneDemo")
            {
                if (PlayerPrefs.GetInt("DemoLock") < 2)
                {

                    PlayerPrefs.SetInt("DemoLock", 2);
                }
            }

            else if (Application.loadedLevelName == "SceneDemo 1")
            {
                if (PlayerPrefs.GetInt("DemoLock") < 3)
                {

                    PlayerPrefs.SetInt("DemoLock", 3);
                }
            }
        }

        // Failure is checked every frame, whether the Mover reached EndPoint or no object tagged
        // Player exists.
        if(GameObject.FindGameObjectWithTag("Mover").GetComponent<hoMove1>().point == EndPoint || GameObject.FindGameObjectWithTag("Player")==null) 
        {

            // Skipped if the mission already ended, a bundle panel is open or the game is paused.
            if (!MC.activeInHierarchy && !flag && !BoosterBundle.activeInHierarchy && !MissileBundle.activeInHierarchy && !GMissileBundle.activeInHierarchy && !p)
            {

                // Time is frozen and MF shown, then further down timeScale is set back to 1 and
                // AdScene loaded in this same frame.
                Time.timeScale = 0;
                MFail = true;
                MF.SetActive(true);
                TopBar.SetActive(false);
                // Turns off FireController.chk when the mission fails.
                GetComponent<FireController>().chk = false;
               
                // Only when the Mover reached EndPoint is the target-escaped line played, and not
                // when the Player object is gone.
                if (!chk)
                {
                    
                    if (GameObject.FindGameObjectWithTag("Mover").GetComponent<hoMove1>().point == EndPoint)
                    {
                        GameObject.FindGameObjectWithTag("cva").GetComponent<CommandSounds>().targetEscapd();
                    }

                    // Invoke runs on scaled time, so MFsound is due 2.1 s of game time from this
                    // point.
                    Invoke("MFsound", 2.1f);
                    chk = true;
                }
                flag = true;
                
                     Time.timeScale = 1;
                    // Stores the current index so the same level is named again after AdScene.
                    PlayerPrefs.SetInt("SceneNumber", Application.loadedLevel);
                Application.LoadLevel("AdScene");
                
            }

        }


        // Altimeter and speed are shown only while CameraSwitch.c is false, and are hidden
        // otherwise.
        if (!GetComponent<CameraSwitch>().c)
        {
            Altmeter.SetActive(true);
            Speedmeter.SetActive(true);

            if (GameObject.FindGameObjectWithTag("Player") != null)
            {
                // The cast applies to y before the multiply, so y = 12.7 gives 12 * 10 = 120 and
                // shows " 120ft".
                AltitudeText.text = " " + ((int)GameObject.FindGameObjectWithTag("Player").transform.position.y * 10).ToString() + "ft";
            }

                // The int overload of Random.Range excludes its maximum, so the speed shown is a
                // new value from 500 to 599 each frame.
                speedText.text = Random.Range(500, 600).ToString() + "KN";

        }

        else
        {
            Altmeter.SetActive(false);
            Speedmeter.SetActive(false);
        }


        // Escape or joystick button 11 closes the top-most open panel first, then toggles pause;
        // only one action happens per press.
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("joystick button 11"))
        {
            if (GMissileBundle.activeInHierarchy)
            {
                closeGMissileBundle();

            }

            else if (MissileBundle.activeInHierarchy)
            {
                GetComponent<FireController>().closeMissileBundle();

            }

            else if (BoosterBundle.activeInHierarchy)
            {
                GetComponent<Booster>().HideBoosterBundle();

            }
            else if (p &&Pchk)
            {
                // Pchk is cleared so a new pause must finish staging before Escape can resume
                // again.
                unpause();
                Pchk = false;
            }

            else if (!p)
            {
                // Clearing c brings the altimeter and speed display back.
                GetComponent<CameraSwitch>().c = false;
                pause();
            }
        }
	}


    /// <summary>
    /// Called 2.1 s after a failure to play the mission-failed line.
    /// </summary>
    void MFsound()
    {
        GameObject.FindGameObjectWithTag("cva").GetComponent<CommandSounds>().MissionFailed();

    }


    /// <summary>
    /// Reloads the current scene by build index; timeScale is reset first because it carries over
    /// the load.
    /// </summary>
    public void replay()
    {
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
        if (PlayerPrefs.GetInt("remove_ads") == 0)
        {
            AdsManager.Instance.hideBanner();
            AdsManager.Instance.hideLargeNativeAd();
        }
    }

    /// <summary>
    /// Goes back to the menu2 scene with normal time restored.
    /// </summary>
    public void Menu()
    {
        Time.timeScale = 1;
        Application.LoadLevel("menu2");
        if (PlayerPrefs.GetInt("remove_ads") == 0)
        {
            AdsManager.Instance.hideBanner();
            AdsManager.Instance.hideLargeNativeAd();
        }
    }
    /// <summary>
    /// Writes the next mission's scene name under "level" and loads "mission2"; in Scene6 nothing
    /// is written or loaded, so the call only resets timeScale.
    /// </summary>
    public void next()
    {

        Time.timeScale = 1;
        // Scene1 to Scene5 each map to the following scene; any other scene leaves "level"
        // unchanged.
        if(Application.loadedLevelName == "Scene1")
        {
            PlayerPrefs.SetString("level", "Scene2");
        }

       else if (Application.loadedLevelName == "Scene2")
        {
            PlayerPrefs.SetString("level", "Scene3");
        }


        else if (Application.loadedLevelName == "Scene3")
        {
            PlayerPrefs.SetString("level", "Scene4");
        }

        else if (Application.loadedLevelName == "Scene4")
        {
            PlayerPrefs.SetString("level", "Scene5");
        }

        else if (Application.loadedLevelName == "Scene5")
        {
            PlayerPrefs.SetString("level", "Scene6");
        }

        if (Application.loadedLevelName != "Scene6")
        {
            Application.LoadLevel("mission2");
        }

    }

    /// <summary>
    /// Starts a roll by setting MultirolingN on the first Animator under the Player; RoleStop
    /// clears it.
    /// </summary>
    public void leftRole()
    {
        GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<Animator>().SetBool("MultirolingN", true);
    }

    /// <summary>
    /// Starts the opposite roll by setting Multiroling; it stays set until RoleStop runs.
    /// </summary>
    public void RightRole()
    {
        GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<Animator>().SetBool("Multiroling", true);
    }


    /// <summary>
    /// Invoked 2.1 s after the second-to-last EnemyJet disappears in Scene2 and Scene4.
    /// </summary>
    void OneRemaining()
    {
        GameObject.FindGameObjectWithTag("cva").GetComponent<CommandSounds>().OneTargetRemaining();

    }

    /// <summary>
    /// Clears both roll flags, so it ends either roll no matter which one was started.
    /// </summary>
    public void RoleStop()
    {
        GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<Animator>().SetBool("Multiroling", false);
        GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<Animator>().SetBool("MultirolingN", false);
        

    }




    /// <summary>
    /// First step of a three-stage pause: the menu is shown at once, ads after 0.1 s (mediation)
    /// and the time slowdown 0.25 s later (timeStop).
    /// </summary>
    public void pause()
    {


        // Refused once the mission has ended or while any result or bundle panel is open, so pause
        // cannot cover those screens.
        if (!MComp && !MFail && !MF.activeInHierarchy && !MC.activeInHierarchy && !BoosterBundle.activeInHierarchy && !MissileBundle.activeInHierarchy && !GMissileBundle.activeInHierarchy)
        {
            p = true;
            TopBar.SetActive(false);
            PauseMenu.SetActive(true);
            // The fire button is hidden by setting its alpha to 0, and the filler is blanked
            // completely. unpause puts back the colors saved here.
            guidedFireColor = GuidedFire.image.color;
            guidedFillerColor = GuidedFireFiller.image.color;
            GuidedFire.image.color = new Vector4(GuidedFire.image.color.r, GuidedFire.image.color.g, GuidedFire.image.color.b, 0);
            GuidedFireFiller.image.color = new Vector4(GuidedFire.image.color.r, 0, 0, 0);

            // Invoke counts scaled time, which is still 1 here, so the delay is 0.1 s.
            Invoke("mediation", 0.1f);

        }

    }

    /// <summary>
    /// Second pause stage: shows the banner and pause ad unless "remove_ads" is nonzero, then
    /// schedules timeStop.
    /// </summary>
    void mediation()
    {

        if (PlayerPrefs.GetInt("remove_ads") == 0)
        {
            AdsManager.Instance.showBanner();
            AdsManager.Instance.PauseAD();
        }
        Invoke("timeStop", 0.25f);

    }

    /// <summary>
    /// Last pause stage; timeScale is set to 0.001 and not 0, and Pchk then allows Escape to
    /// unpause.
    /// </summary>
    void timeStop()
    {
        Time.timeScale = 0.001f;


        Pchk = true;
       
    }

    /// <summary>
    /// Resumes from pause by cancelling any stages still pending, restoring the saved colors and
    /// hiding the menu and ads.
    /// </summary>
    public void unpause()
    {


        // Does nothing while any result or bundle panel is open, so unpause cannot hide those
        // screens.
        if (!MF.activeInHierarchy && !MC.activeInHierarchy && !BoosterBundle.activeInHierarchy && !MissileBundle.activeInHierarchy && !GMissileBundle.activeInHierarchy)
        {
           
            Time.timeScale = 1;
            p = false;
            // A resume within 0.35 s of the pause must not let the staged ads and time stop run.
            CancelInvoke("mediation");
            CancelInvoke("timeStop");
            GuidedFire.image.color = guidedFireColor;
            GuidedFireFiller.image.color = guidedFillerColor;
            // AccelerometerCalibrator.Calliberate is called on every resume.
            AccelerometerCalibrator.Calliberate();

        // These UI changes sit inside the guard, so a refused unpause leaves the pause menu on
        // screen.
        PauseMenu.SetActive(false);
        TopBar.SetActive(true);

            if (PlayerPrefs.GetInt("remove_ads") == 0)
            {
                AdsManager.Instance.hideBanner();
                AdsManager.Instance.hideLargeNativeAd();
            }
        }
    }



    /// <summary>
    /// Refills the fire button's image by setting its fillAmount back to 1.
    /// </summary>
    void FillAgain()
    {
        GuidedFire.image.fillAmount = 1;
    }


    /// <summary>
    /// Runs 4 s after completion is detected, when a MissionComplete object was found.
    /// </summary>
    void dialg()
    {
        GameObject.FindGameObjectWithTag("cva").GetComponent<CommandSounds>().MissionComplete();
        MC.SetActive(true);

        if (finalCam)
        {
            finalCam.SetActive(false);
        }

        // Freezes the game under MC; because of this, Update times the auto-advance in real time.
        Time.timeScale = 0;

        // Real-time mark that Update compares against, with a 4 s margin.
        endTime = Time.realtimeSinceStartup;

        // After Scene5 and "SceneDemo 2" the current scene is named again; after any other scene
        // the next build index is used.
        if (Application.loadedLevelName != "Scene5" && Application.loadedLevelName != "SceneDemo 2")
        {
            autoReloadNextScene = true;
        }
        else
        {
            autoReloadScene = true;

        }
    }


    public GameObject finalCam;


    /// <summary>
    /// Fires one guided missile if 1.5 s have passed since the last accepted press and ammo
    /// remains; a press too early does nothing and does not restart the cooldown.
    /// </summary>
    public void FireGMissile()
    {
        print("yyyy");
       
         // With t = 10, presses before Time.time passes 11.5 are ignored.
         if (Time.time > t + 1.5f )
        {
            if (GuidedMissile.Ammo > 0)
            {

                GuidedMissile.Shoot();
				// The saved count never goes below 0, and Ammo is then read back from it, so the
				// launcher and PlayerPrefs agree after each shot.
				if(PlayerPrefs.GetInt("guidedmissile")>0){
		        PlayerPrefs.SetInt("guidedmissile", PlayerPrefs.GetInt("guidedmissile")-1);
				}
                GuidedMissile.Ammo = PlayerPrefs.GetInt("guidedmissile");
                Filler.SetBool("fill", true);
                Invoke("disFiller", 0.4f);
            }

            // Checked after the shot, so the button goes half transparent on the shot that uses
            // the last missile.
            if (GuidedMissile.Ammo == 0)
            {
                // Only alpha changes (to 0.5); closeGMissileBundle sets it back to 1 once ammo is
                // above 0.
                GuidedFire.image.color = new Vector4(GuidedFire.image.color.r, GuidedFire.image.color.g, GuidedFire.image.color.b, 0.5f);


            }

            // Updated only when the cooldown has passed, whether or not a missile was fired.
            t = Time.time;
        }

        print("IN PREFS:  " + PlayerPrefs.GetInt("guidedmissile"));
        print("GuidedMissile.Ammo: " + GuidedMissile.Ammo);
    }




    /// <summary>
    /// Closes the guided-missile bundle panel, restores normal time and rereads the saved ammo.
    /// </summary>
    public void closeGMissileBundle()
    {
        Time.timeScale = 1;

        // Rereading PlayerPrefs picks up any change to "guidedmissile" made while the panel was
        // open.
        GuidedMissile.Ammo = PlayerPrefs.GetInt("guidedmissile");

        // With ammo available the button returns to full alpha and the filler pulses for 0.4 s.
        if (GuidedMissile.Ammo > 0)
        {
            GuidedFire.image.color = new Vector4(GuidedFire.image.color.r, GuidedFire.image.color.g, GuidedFire.image.color.b, 1f);
            Filler.SetBool("fill", true);
            Invoke("disFiller", 0.4f);
        }


        GMissileBundle.SetActive(false);
        TopBar.SetActive(true);
    }



    /// <summary>
    /// Ends the filler pulse started by Start, FireGMissile or closeGMissileBundle.
    /// </summary>
    void disFiller()
    {
        Filler.SetBool("fill", false);
    }

    public GameObject Crshr;


    public GameObject GameParent;
    public GameObject RewardedGameObject;
    /// <summary>
    /// Gamepad handling runs in LateUpdate, after Update has opened or closed panels this frame.
    /// </summary>
    void LateUpdate()
    {
        // Without a gamepad every menu button is made clickable; with one, only the highlighted
        // button in each menu stays interactable, and interactable doubles as the selection
        // marker.
        if (PlayerControlsSwitch.isGamePadStatus)
        {
            // Joystick button 2 goes through the same cooldown and ammo checks as the on-screen
            // button.
            if (Input.GetButtonDown("joystick button 2"))
            {
                FireGMissile();
            }


            // The first frame the main menu is active, its first item is made interactable; later
            // frames leave the highlight alone.
            if (MainMenu.activeInHierarchy)
            {
                if (!menuForFirstTime)
                {
                    menuForFirstTime = true;
                    MainMenuItems[0].GetComponent<Button>().interactable = true;
                }
                if (!Next1)
                {
                    // Next1 lets one stick push move one step, and it is cleared only when the raw
                    // axis returns to exactly 0 at the end of the method.
                    if (Input.GetAxisRaw("Horizontal") > 0.11077566f)
                    {
                        Next1 = true;
                        MenuCounter++;
                        // Wraps around: with 3 items, a counter of 2 moves to 3, which is not
                        // below 3, so it becomes 0.
                        if (MenuCounter >= MainMenuItems.Length)
                        {
                            MenuCounter = 0;
                        }
                        // Exactly one item stays interactable, the one at MenuCounter.
                        for (int i = 0; i < MainMenuItems.Length; i++)
                        {
                            if (MenuCounter == i)
                            {
                                MainMenuItems[i].GetComponent<Button>().interactable = true;
                            }

                            else
                            {
                                MainMenuItems[i].GetComponent<Button>().interactable = false;
                            }
                        }
                    }

                    else if (Input.GetAxisRaw("Horizontal") < -0.21077566f)
                    {
                        // Moving left from 0 gives -1, which wraps to the last index (2 for 3
                        // items).
                        Next1 = true;
                        MenuCounter--;
                        if (MenuCounter < 0)
                        {
                            MenuCounter = MainMenuItems.Length - 1;
                        }
                        for (int i = MainMenuItems.Length - 1; i >= 0; i--)
                        {
                            if (MenuCounter == i)
                            {
                                MainMenuItems[i].GetComponent<Button>().interactable = true;
                            }

                            else
                            {
                                MainMenuItems[i].GetComponent<Button>().interactable = false;
                            }
                        }
                    }
                }
            }

            else
            {
                menuForFirstTime = false;

                MainMenuItems[0].GetComponent<Button>().interactable = true;
            }



            //this level completed
            if (MCmenu.activeInHierarchy)
            {
                // On opening, the first item is the one highlighted.
                if (!mcForFirstTime)
                {
                    mcForFirstTime = true;
                    MCmenuItems[0].GetComponent<Button>().interactable = true;
                    MCmenuItems[1].GetComponent<Button>().interactable = false;
                    MCmenuItems[2].GetComponent<Button>().interactable = false;

                 

                }
                if (!Next1)
                {
                    if (Input.GetAxisRaw("Horizontal") > 0.11077566f)
                    {
                        Next1 = true;
                        MenuCounter++;
                        if (MenuCounter >= MCmenuItems.Length)
                        {
                            MenuCounter = 0;
                        }
                        for (int i = 0; i < MCmenuItems.Length; i++)
                        {
                            if (MenuCounter == i)
                            {
                                MCmenuItems[i].GetComponent<Button>().interactable = true;
                            }

                            else
                            {
                                MCmenuItems[i].GetComponent<Button>().interactable = false;
                            }
                        }
                    }

                    else if (Input.GetAxisRaw("Horizontal") < -0.21077566f)
                    {
                        Next1 = true;
                        MenuCounter--;
                        if (MenuCounter < 0)
                        {
                            MenuCounter = MCmenuItems.Length - 1;
                        }
                        for (int i = MCmenuItems.Length - 1; i >= 0; i--)
                        {
                            if (MenuCounter == i)
                            {
                                MCmenuItems[i].GetComponent<Button>().interactable = true;
                            }

                            else
                            {
                                MCmenuItems[i].GetComponent<Button>().interactable = false;
                            }
                        }
                    }
                }


                // Button 0 acts on the first interactable item: 0 goes to the next mission, 1 to
                // the menu, 2 replays.
                if (Input.GetButtonDown("joystick button 0"))
                {

                    if (MCmenuItems[0].GetComponent<Button>().interactable)
                    {
                        next();
                    }
                    else if (MCmenuItems[1].GetComponent<Button>().interactable)
                    {
                        Menu();
                    }
                    else if (MCmenuItems[2].GetComponent<Button>().interactable)
                    {

                        // Replay from this menu is ignored in the two demo scenes.
                        if (Application.loadedLevelName != "SceneDemo" && Application.loadedLevelName != "SceneDemo 1")
                        {
                            replay();
                        }



                    }

                }
            }

            else
            {
                mcForFirstTime = false;
                MCmenuItems[0].GetComponent<Button>().interactable = true;
                MCmenuItems[1].GetComponent<Button>().interactable = false;
                MCmenuItems[2].GetComponent<Button>().interactable = false;


            }

            //failed level


          if (MFmenu.activeInHierarchy)
            {
                // The failure menu has two items: 0 replays and 1 goes to the menu.
                if (!mfForFirstTime)
                {
                    mfForFirstTime = true;
                    MFmenuItems[0].GetComponent<Button>().interactable = true;
                    MFmenuItems[1].GetComponent<Button>().interactable = false;


                }
                if (!Next1)
                {
                    if (Input.GetAxisRaw("Horizontal") > 0.11077566f)
                    {
                        Next1 = true;
                        MenuCounter++;
                        if (MenuCounter >= MFmenuItems.Length)
                        {
                            MenuCounter = 0;
                        }
                        for (int i = 0; i < MFmenuItems.Length; i++)
                        {
                            if (MenuCounter == i)
                            {
                                MFmenuItems[i].GetComponent<Button>().interactable = true;
                            }

                            else
                            {
                                MFmenuItems[i].GetComponent<Button>().interactable = false;
                            }
                        }
                    }

                    else if (Input.GetAxisRaw("Horizontal") < -0.21077566f)
                    {
                        Next1 = true;
                        MenuCounter--;
                        if (MenuCounter < 0)
                        {
                            MenuCounter = MFmenuItems.Length - 1;
                        }
                        for (int i = MFmenuItems.Length - 1; i >= 0; i--)
                        {
                            if (MenuCounter == i)
                            {
                                MFmenuItems[i].GetComponent<Button>().interactable = true;
                            }

                            else
                            {
                                MFmenuItems[i].GetComponent<Button>().interactable = false;
                            }
                        }
                    }
                }


                // Button 0 triggers whichever item is interactable, checked in item order.
                if (Input.GetButtonDown("joystick button 0"))
                {

                    if (MFmenuItems[0].GetComponent<Button>().interactable)
                    {
                        replay();
                    }
                    else if (MFmenuItems[1].GetComponent<Button>().interactable)
                    {
                        Menu();
                    }
                    

                }
            }

            else
            {
                mfForFirstTime = false;
                MFmenuItems[0].GetComponent<Button>().interactable = true;
                MFmenuItems[1].GetComponent<Button>().interactable = false;


            }

            //paused

            if (Pmenu.activeInHierarchy)
            {
                // The pause menu starts highlighted on item 0, which is resume.
                if (!pForFirstTime)
                {
                    pForFirstTime = true;
                    PmenuItems[0].GetComponent<Button>().interactable = true;
                    PmenuItems[1].GetComponent<Button>().interactable = false;
                    PmenuItems[2].GetComponent<Button>().interactable = false;


                }
                if (!Next1)
                {
                    if (Input.GetAxisRaw("Horizontal") > 0.11077566f)
                    {
                        Next1 = true;
                        MenuCounter++;
                        if (MenuCounter >= PmenuItems.Length)
                        {
                            MenuCounter = 0;
                        }
                        for (int i = 0; i < PmenuItems.Length; i++)
                        {
                            if (MenuCounter == i)
                            {
                                PmenuItems[i].GetComponent<Button>().interactable = true;
                            }

                            else
                            {
                                PmenuItems[i].GetComponent<Button>().interactable = false;
                            }
                        }
                    }

                    else if (Input.GetAxisRaw("Horizontal") < -0.21077566f)
                    {
                        Next1 = true;
                        MenuCounter--;
                        if (MenuCounter < 0)
                        {
                            MenuCounter = PmenuItems.Length - 1;
                        }
                        for (int i = PmenuItems.Length - 1; i >= 0; i--)
                        {
                            if (MenuCounter == i)
                            {
                                PmenuItems[i].GetComponent<Button>().interactable = true;
                            }

                            else
                            {
                                PmenuItems[i].GetComponent<Button>().interactable = false;
                            }
                        }
                    }
                }


                // Item 0 resumes, item 1 goes to the menu and item 2 replays, with no exception
                // for the demo scenes.
                if (Input.GetButtonDown("joystick button 0"))
                {

                    if (PmenuItems[0].GetComponent<Button>().interactable)
                    {
                        unpause();
                    }
                    else if (PmenuItems[1].GetComponent<Button>().interactable)
                    {
                        Menu();
                    }
                    else if (PmenuItems[2].GetComponent<Button>().interactable)
                    {
                            replay();
                       


                    }

                }
            }

            else
            {
                pForFirstTime = false;
                PmenuItems[0].GetComponent<Button>().interactable = true;
                PmenuItems[1].GetComponent<Button>().interactable = false;
                PmenuItems[2].GetComponent<Button>().interactable = false;


            }













            // Releasing the stick re-arms navigation; any nonzero raw value, even a tiny one,
            // keeps it locked.
            if (Input.GetAxisRaw("Horizontal") == 0)
            {
                Next1 = false;
            }
        }

        else
        {
            // All result and pause buttons become clickable so touch input works.
            for (int i = 0; i < PmenuItems.Length; i++)
            {
                PmenuItems[i].GetComponent<Button>().interactable = true;
            }
            for (int i = 0; i < MCmenuItems.Length; i++)
            {
                MCmenuItems[i].GetComponent<Button>().interactable = true;
            }
            for (int i = 0; i < MFmenuItems.Length; i++)
            {
                MFmenuItems[i].GetComponent<Button>().interactable = true;
            }
            // Main-menu items are made clickable only if they are active in the hierarchy.
            for (int i = 0; i < MainMenuItems.Length; i++)
            {
                if (MainMenuItems[i].activeInHierarchy)
                {
                    MainMenuItems[i].GetComponent<Button>().interactable = true;
                }
            }

        }

    }

///~~~~~~~~~~~~MENUITEMS~~~~~~


    public GameObject MainMenu;
    /// <summary>
    /// All four item arrays are indexed by the same MenuCounter.
    /// </summary>
    public GameObject[] MainMenuItems;

    /// <summary>
    /// MCmenu, MFmenu and Pmenu are checked separately from MC, MF and PauseMenu.
    /// </summary>
    public GameObject MCmenu, MFmenu, Pmenu;
    public GameObject[] MCmenuItems, MFmenuItems, PmenuItems;

    /// <summary>
    /// A single counter is shared by all four menus and is not reset when one closes or another
    /// opens.
    /// </summary>
    int MenuCounter = 0;

    /// <summary>
    /// Set on each stick step and cleared when the horizontal axis reads exactly 0.
    /// </summary>
    bool Next1;
    /// <summary>
    /// These flags make the highlight reset run once per opening; each flag is cleared on frames
    /// when its menu is inactive.
    /// </summary>
    bool menuForFirstTime;
    bool mcForFirstTime;
    bool mfForFirstTime;
    bool pForFirstTime;

}
