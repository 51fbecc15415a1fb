/*
 * Fires the selected weapon every frame while the fire flag is held and shows both ammo counts as
 * percentages on the HUD. When missiles run out, it pauses the game to show a missile bundle
 * panel. The gun and missile launchers are found by the gunl and missilel tags. change swaps
 * between them along with which button icon is enlarged, and LateUpdate can override the choice
 * from gamepad buttons. Missile stock is shared with the PlayerPrefs key Missiles: Start adds it
 * to the launcher's ammo, missile shots lower it, and closeMissileBundle reloads ammo from it.
 */
using UnityEngine;
using UnityEngine.UI;
public class FireController : MonoBehaviour {
    #region Variables
    public WeaponLauncher wp;
    public GameObject Bullet,Missile,fire;
    public bool chk;
    public Text bulletCounter, MissileCounter;
    /// <summary>
    /// Gun and missile ammo after Start's top-up, used as the 100% baselines for the HUD
    /// percentages.
    /// </summary>
    float temp, temp2;
    public int missileNum;
	bool chk2;
	public GameObject leftmissile,Rightmissile;
    /// <summary>
    /// Time the saved Missiles count was last lowered, so it drops at most once per FireRate.
    /// </summary>
    float t;
    public GameObject  topBar;
    private Vector3 tempLocalFireScale;
    /// <summary>
    /// Set once the bundle panel is scheduled, so Update queues it only once until
    /// closeMissileBundle clears the flag.
    /// </summary>
    bool chk3;
    public GameObject MissileBundle;
    #endregion
    #region Unity Specific
    void Start () {
        // Adds the saved missiles before temp2 is read, so they count in the baseline. For
        // example, launcher Ammo 10 plus Missiles 5 gives 15, and 3 missiles left later shows 20%.
        GameObject.FindGameObjectWithTag("missilel").GetComponent<WeaponLauncher>().Ammo = GameObject.FindGameObjectWithTag("missilel").GetComponent<WeaponLauncher>().Ammo+ PlayerPrefs.GetInt("Missiles", 0);
        // The gun starts selected, so its icon gets the same 1.25 enlargement that change later
        // divides out and moves to the missile icon.
        Bullet.transform.localScale *= 1.25f;
		wp = GameObject.FindGameObjectWithTag ("gunl").GetComponent<WeaponLauncher>();
		temp = GameObject.FindGameObjectWithTag ("gunl").GetComponent<WeaponLauncher> ().Ammo;
		temp2 = GameObject.FindGameObjectWithTag ("missilel").GetComponent<WeaponLauncher> ().Ammo;
		t=Time.time;
        tempLocalFireScale = fire.transform.localScale;
}
	
	void Update ()
    {

        // With no enemy jet left, firing stops except in Scene6.
        if (GameObject.FindGameObjectWithTag("EnemyJet") == null)
        {
            if (Application.loadedLevelName !="Scene6")
                chk = false;
        }

        // While paused, for example by showMissileBundle, firing stops, and an enlarged fire icon
        // goes back to the size saved in Start.
        if (Time.timeScale == 0f)
        {
            chk = false;
            if (fire.transform.localScale.magnitude > 1f)
            {
                fire.transform.localScale = tempLocalFireScale;
                }
                gameObject.GetComponent<CameraSwitch>().c = false;
        }

        if (chk)
        {
			if (wp != null)
			{
				wp.Shoot();

                // Ammo at exactly 0 schedules the bundle panel once, one second later, unless
                // gui.MFail or gui.MComp is set.
                if (wp.gameObject.tag == "missilel" && wp.Ammo ==0 && !chk3 && !gui.MFail && !gui.MComp)
                {
                    Invoke("showMissileBundle",1f);
                    chk3 = true;
                }

				// Shoot is called every frame, but the saved Missiles count is lowered at most
				// once per FireRate and never below 0.
				if(wp.gameObject.tag == "missilel" && wp.Ammo >0 && Time.time > t + wp.FireRate)
				{
					t=Time.time;
					print("previous"+PlayerPrefs.GetInt("Missiles"));

					if(PlayerPrefs.GetInt ("Missiles") > 0 )
						PlayerPrefs.SetInt("Missiles" ,PlayerPrefs.GetInt("Missiles") - 1);

				}
			}
        }
        if (GameObject.FindGameObjectWithTag ("Player") != null) {
			// Gun ammo shows a raw float (7 of 15 gives 46.66667%), while the missile value is
			// cast to int first (7 of 15 gives 46%).
			bulletCounter.text = ( GameObject.FindGameObjectWithTag ("gunl").GetComponent<WeaponLauncher> ().Ammo / temp * 100.0f).ToString() + "%";
			MissileCounter.text = ( (int)(GameObject.FindGameObjectWithTag ("missilel").GetComponent<WeaponLauncher> ().Ammo / temp2 * 100.0f)).ToString() + "%";
		}
		// chk2 starts the missile icons blinking only once, the first time missiles fall to 20% or
		// below; the next check hides the icons at 0%.
		if(!chk2 && GameObject.FindGameObjectWithTag ("Player") != null && (GameObject.FindGameObjectWithTag ("missilel").GetComponent<WeaponLauncher> ().Ammo / temp2 * 100.0f)<=20)
		{
			leftmissile.GetComponent<Animator>().SetBool("blink",true);
			Rightmissile.GetComponent<Animator>().SetBool("blink",true);
			chk2 = true;
		}
		if(GameObject.FindGameObjectWithTag ("Player") != null && (GameObject.FindGameObjectWithTag ("missilel").GetComponent<WeaponLauncher> ().Ammo / temp2 * 100.0f)<=0)
		{
			leftmissile.SetActive(false);
			Rightmissile.SetActive(false);
		}
    }
    public void change()
    {
        // The larger icon marks the current weapon, and moving the 1.25 factor keeps exactly one
        // icon enlarged; equal sizes change nothing.
        if (Bullet.transform.localScale.magnitude > Missile.transform.localScale.magnitude)
        {
            Bullet.transform.localScale /= 1.25f;
            Missile.transform.localScale *= 1.25f;
			if(GameObject.FindGameObjectWithTag ("Player")!=null)
            wp = GameObject.FindGameObjectWithTag("missilel").GetComponent<WeaponLauncher>();
        }
        else if (Bullet.transform.localScale.magnitude < Missile.transform.localScale.magnitude)
        {
            Bullet.transform.localScale *= 1.25f;
            Missile.transform.localScale /= 1.25f;
			if(GameObject.FindGameObjectWithTag ("Player")!=null)
                wp = GameObject.FindGameObjectWithTag("gunl").GetComponent<WeaponLauncher>();
        }
    }
    #endregion
    #region Custom
    public void fireStart()
    {
        chk = true;
        // Enlarges the fire button while held; fireStop puts back the size saved in Start.
        fire.transform.localScale *= 1.25f;
    }
    public void fireStop()
    {
        chk = false;
        fire.transform.localScale = tempLocalFireScale;
    }
    public void closeMissileBundle()
    {
        MissileBundle.SetActive(false);
        chk3 = false;
        // Ammo is replaced by the saved Missiles count rather than added to it, and timeScale 1
        // lets Update fire again.
        wp.Ammo = PlayerPrefs.GetInt("Missiles");
        Time.timeScale = 1f;
        topBar.SetActive(true);
    }
    void showMissileBundle()
    {
        MissileBundle.SetActive(true);
        Time.timeScale = 0f;
        topBar.SetActive(false);
    }
    /// <summary>
    /// With a gamepad, buttons 4, 6 or 3 select missiles and buttons 5, 7 or 0 select the gun. Each
    /// is blocked while both buttons of the other pair are held, and with none pressed firing stops
    /// except in the two demo scenes.
    /// </summary>
    void LateUpdate()
    {
        if (PlayerControlsSwitch.isGamePadStatus)
        {
            if ((Input.GetButton("joystick button 4") || Input.GetButton("joystick button 6") || Input.GetButton("joystick button 3")) && !(Input.GetButton("joystick button 5") && Input.GetButton("joystick button 7")) )
            {
                wp = GameObject.FindGameObjectWithTag("missilel").GetComponent<WeaponLauncher>();
                chk = true;
            }

            else if ((Input.GetButton("joystick button 5") || Input.GetButton("joystick button 7") || Input.GetButton("joystick button 0")) && !(Input.GetButton("joystick button 4") && Input.GetButton("joystick button 6")))
            {
                wp = GameObject.FindGameObjectWithTag("gunl").GetComponent<WeaponLauncher>();
                chk = true;
            }
            else
                if(Application.loadedLevelName !="SceneDemo" && Application.loadedLevelName != "SceneDemo 1")
                chk = false;
        }

        // The f key sets chk on press and clears it on release; on the frames in between, chk
        // keeps whatever the lines above left.
        if (Input.GetKeyDown("f"))
        {
            chk = true;            
        }
        else if(Input.GetKeyUp("f"))
        {
            chk = false;
        }
    }
    #endregion
}
