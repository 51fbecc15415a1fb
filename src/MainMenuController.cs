/*
 * Runs the main menu. Awake seeds missing sound and music preferences, applies them to the volume
 * bars and audio sources, and shows a banner unless remove_ads is set. Escape closes settings or
 * help first and otherwise toggles the quit dialog. Button handlers switch panels, load the
 * loading scene, open store pages, or step the volume bars and save them. The music bar holds
 * three times the saved music volume, so the stored music value stays between 0 and about a third.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuController : MonoBehaviour {
    public GameObject quitdialog , Setting, Menu; 
    /// <summary>
    /// Tracks whether the quit dialog is open; Escape toggles it and Dissmissquit clears it, so it
    /// must stay in step with quitdialog.
    /// </summary>
    private bool  Quit;
    public Button soundButton;
    public Sprite S_on;
    public Sprite S_off;
    public AudioClip click;

    public Image soundBar, musicBar;
    public AudioSource[] Soundaudio;

    /// <summary>
    /// Static, so the value survives scene loads; play sets it, but nothing in this class reads it.
    /// </summary>
    public static bool adck;

    public GameObject HelpScreen;

    void Awake()
    {
        Screen.sleepTimeout = -1;//NeverSleep

        // Defaults are written only when a key is absent, so saved settings win.
        if (!PlayerPrefs.HasKey("sound"))
        {
            PlayerPrefs.SetFloat("sound", 0.6f);
        }
        if (!PlayerPrefs.HasKey("music"))
        {
            PlayerPrefs.SetFloat("music", 0.3f);
        }

        print(PlayerPrefs.GetFloat("sound"));
        print(PlayerPrefs.GetFloat("music"));

        soundBar.fillAmount = PlayerPrefs.GetFloat("sound");
        // Music is stored at a third of the bar, so the default 0.3 shows as a 0.9 fill.
        musicBar.fillAmount = PlayerPrefs.GetFloat("music") * 3f;
        // The music source gets the stored value directly, not multiplied by a scene volume.
        Camera.main.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("music");


        for (int i = 0; i < Soundaudio.Length; i++)
        {
            Soundaudio[i].GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("sound");
        }

        // GetInt returns 0 for a missing key, so ads show until remove_ads is saved as nonzero.
        if (PlayerPrefs.GetInt("remove_ads") == 0)
        {
            AdsManager.Instance.showBanner(); ;
        }
    }
	void Start () {
        Quit = false;
	}
	
	// Update is called once per frame
	void Update () {
        
        // Escape also counts as any key, so with help open it closes help immediately below and
        // again 0.2 seconds later; the second call repeats the same two SetActive calls.
        if (Input.anyKeyDown && HelpScreen.activeInHierarchy)
        {
            Invoke("CloseHelpScreen", 0.2f);
        }

        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonDown("joystick button 11"))
        {
            AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
            if (Setting.activeInHierarchy)
            {
                Setting.SetActive(false);
                Menu.SetActive(true);
            }
            else if (HelpScreen.activeInHierarchy)
            {
                CloseHelpScreen();
            }
            else
            {

                // With no other panel open, each Escape press alternates between showing the quit
                // dialog with its ad and returning to the menu with that ad hidden.
                Quit = !Quit;
                if (Quit)
                {
                    quitdialog.SetActive(true);
                    Menu.SetActive(false);
                    if (PlayerPrefs.GetInt("remove_ads") == 0)
                    {
                        AdsManager.Instance.ShowQuitAD();
                    }
                }
                else
                {
                    quitdialog.SetActive(false);
                    Menu.SetActive(true);
                    if (PlayerPrefs.GetInt("remove_ads") == 0)
                    {
                        AdsManager.Instance.hideLargeNativeAd();
                    }

                }

            }
        } 
       
    }
    private void LateUpdate()
    {
    }
    public void play()
    {
        if (!adck && PlayerPrefs.GetInt("remove_ads") == 0)
        {
            adck = true;
        }
        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
        Application.LoadLevel("LoadingScene");
    }
    public void Dissmissquit()
    {
        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
        Quit = false;
            quitdialog.SetActive(false);
            Menu.SetActive(true);
            if (PlayerPrefs.GetInt("remove_ads") == 0)
            {
                AdsManager.Instance.hideLargeNativeAd();
            }
    }
    public void QuitApp()
    {

        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
        Application.Quit();
    }
    public void more()
    {
        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
       
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
    }
    public void share()
    {
        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
    }
    public void back()
    {
        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
        Menu.SetActive(true);
        Setting.SetActive(false);
    }
    /// <summary>
    /// Opens the store page without the click sound.
    /// </summary>
    public void Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=APP_PACKAGE_ID");
    }
    
    public void settings()
    {
        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
        Setting.SetActive(true);
        Menu.SetActive(false);
    }
    public void soundIncrease(Image bar)
    {
        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));

        // The guard lets one more step through at a fill of exactly 1, but Image clamps fillAmount
        // to 0..1, so the bar never exceeds full. Each step is 0.071; for example, 0.6 becomes
        // 0.671, and about 14 steps cover the full range.
        if (bar.fillAmount <= 1)
        {
            bar.fillAmount += 0.071f;
        }

        // The bar's fill becomes the saved sound level and is pushed to every listed source.
        PlayerPrefs.SetFloat("sound", bar.fillAmount);
        for (int i = 0; i < Soundaudio.Length; i++)
        {
            Soundaudio[i].GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("sound");
        }
    }


    public void soundDecrease(Image bar)
    {
        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
        if (bar.fillAmount >= 0)
        {
            bar.fillAmount -= 0.071f;
        }

        PlayerPrefs.SetFloat("sound", bar.fillAmount);
        for (int i = 0; i < Soundaudio.Length; i++)
        {
            Soundaudio[i].GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("sound");
        }
    }


    public void MusicIncrease(Image bar)
    {
        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));

        if (bar.fillAmount <= 1)
        {
            bar.fillAmount += 0.071f;
        }

        // Saved music is a third of the fill; for example, a fill of 0.971 stores about 0.324.
        PlayerPrefs.SetFloat("music", bar.fillAmount / 3);
        Camera.main.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("music");

    }


    public void MusicDecrease(Image bar)
    {
        AudioSource.PlayClipAtPoint(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
        if (bar.fillAmount >= 0)
        {
            bar.fillAmount -= 0.071f;
        }

        PlayerPrefs.SetFloat("music", bar.fillAmount / 3);
        Camera.main.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("music");


    }


    public void ShowHelpScreen()
    {
        HelpScreen.SetActive(true);
        Menu.SetActive(false);
    }

    public void CloseHelpScreen()
    {
        HelpScreen.SetActive(false);
        Menu.SetActive(true);
    }
}
