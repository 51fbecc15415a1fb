/*
 * Drives two weapons with separate hold flags: chk fires the missile launcher wp1 and chkf fires
 * the gun wp, both found by tag in Start. Ammo is shown as percentages of the counts captured in
 * Start. Missiles share the PlayerPrefs key Missiles: Start adds the saved stock, missile shots
 * lower it at most once per FireRate, and an empty launcher pauses the game behind a bundle panel
 * until closeMissileBundle reloads ammo from the saved count.
 */
using UnityEngine;
using UnityEngine.UI;
public class FireController1 : MonoBehaviour
{
    #region Variables
    public WeaponLauncher wp;
    public WeaponLauncher wp1;
    public GameObject Bullet, Missile, fire;
    public bool chk;
    public bool chkf;
    public Text bulletCounter, MissileCounter;
    float temp, temp2;
    public int missileNum;
    bool chk2;
    public GameObject leftmissile, Rightmissile;
    float t;
    public GameObject topBar;
    bool chk3;
    public GameObject MissileBundle;
    #endregion
    #region Unity Specific
    void Start()
    {
        // Must run before temp2 is read, so that the saved missiles count toward the 100%
        // baseline.
        GameObject.FindGameObjectWithTag("missilel").GetComponent<WeaponLauncher>().Ammo = GameObject.FindGameObjectWithTag("missilel").GetComponent<WeaponLauncher>().Ammo + PlayerPrefs.GetInt("Missiles", 0);
        wp = GameObject.FindGameObjectWithTag("gunl").GetComponent<WeaponLauncher>();
        wp1 = GameObject.FindGameObjectWithTag("missilel").GetComponent<WeaponLauncher>();
        temp = GameObject.FindGameObjectWithTag("gunl").GetComponent<WeaponLauncher>().Ammo;
        temp2 = GameObject.FindGameObjectWithTag("missilel").GetComponent<WeaponLauncher>().Ammo;
        t = Time.time;
    }

    void Update()
    {
        // With no enemy jet left, the gun always stops and the missiles stop except in Scene6.
        if (GameObject.FindGameObjectWithTag("EnemyJet") == null)
        {
            if (Application.loadedLevelName != "Scene6")
                chk = false;

            chkf = false;
        }

        // Pausing clears both hold flags, so a button held through the bundle panel must be
        // pressed again.
        if (Time.timeScale == 0f)
        {
            chk = false;
            chkf = false;
            gameObject.GetComponent<CameraSwitch>().c = false;
        }

        if (chk)
        {
            if (wp1 != null)
            {
                wp1.Shoot();
                // This check runs every frame while chk holds, but chk3 limits it to one scheduled
                // panel per empty launcher.
                if (wp1.gameObject.tag == "missilel" && wp1.Ammo == 0 && !chk3 && !gui.MFail && !gui.MComp)
                {
                    Invoke("showMissileBundle", 1f);
                    chk3 = true;
                }
                if (wp1.gameObject.tag == "missilel" && wp1.Ammo > 0 && Time.time > t + wp1.FireRate)
                {
                    t = Time.time;
                    print("previous" + PlayerPrefs.GetInt("Missiles"));
                    if (PlayerPrefs.GetInt("Missiles") > 0)
                        PlayerPrefs.SetInt("Missiles", PlayerPrefs.GetInt("Missiles") - 1);
                }
            }
        }
        // The gun has no ammo checks here and fires every frame while chkf is set.
        if (chkf)
        {
            wp.Shoot();
        }
        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            bulletCounter.text = (GameObject.FindGameObjectWithTag("gunl").GetComponent<WeaponLauncher>().Ammo / temp * 100.0f).ToString() + "%";
            // Missile ammo is truncated to a whole percentage, so 7 of 15 shows 46% while the gun
            // shows 46.66667%.
            MissileCounter.text = ((int)(GameObject.FindGameObjectWithTag("missilel").GetComponent<WeaponLauncher>().Ammo / temp2 * 100.0f)).ToString() + "%";
        }
        if (!chk2 && GameObject.FindGameObjectWithTag("Player") != null && (GameObject.FindGameObjectWithTag("missilel").GetComponent<WeaponLauncher>().Ammo / temp2 * 100.0f) <= 20)
        {
            chk2 = true;
        }
        // The missile icons are hidden once missile ammo reaches 0% or below.
        if (GameObject.FindGameObjectWithTag("Player") != null && (GameObject.FindGameObjectWithTag("missilel").GetComponent<WeaponLauncher>().Ammo / temp2 * 100.0f) <= 0)
        {
            leftmissile.SetActive(false);
            Rightmissile.SetActive(false);
        }
    }
    #endregion
    #region Custom
    public void fireStart()
    {
        chk = true;
    }
    public void fireStop()
    {
        chk = false;
    }
    public void fireStartf()
    {
        chkf = true;
    }
    public void fireStopf()
    {
        chkf = false;
    }
    public void closeMissileBundle()
    {
        print("close");
        // Restoring timeScale lets Update fire again, and missile ammo is then set to the saved
        // Missiles count rather than added to it.
        Time.timeScale = 1f;
        MissileBundle.SetActive(false);
        wp1.Ammo = PlayerPrefs.GetInt("Missiles");
        topBar.SetActive(true);
        chk3 = false;
    }
    void showMissileBundle()
    {
        MissileBundle.SetActive(true);
        Time.timeScale = 0f;
        topBar.SetActive(false);
    }
    #endregion
}
