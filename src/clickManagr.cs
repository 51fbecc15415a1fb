/*
 * Button handlers that switch scenes and log a message. The interstitial handler records the scene
 * to return to before it loads. Most other buttons load "RewardDemoScene", and the back buttons
 * load specific demo scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class clickManagr : MonoBehaviour
{

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void interstitialAD()
    {
        // Must be set before loading so the interstitial scene knows where to return.
        InterstitialAdData.ReturnScene = "GVR Ad Scene";
        SceneManager.LoadScene("InterstitialScene");
        print("inside click");
    }

    public void rewardedVideoFtn()
    {
        print("inside click");
        SceneManager.LoadScene("RewardDemoScene");
    }



    /// <summary>
    /// Menu, restart, next and resume all load the same scene as rewardedVideoFtn.
    /// </summary>
    public void menuFtn()
    {
        print("inside click");
        SceneManager.LoadScene("RewardDemoScene");
    }

    public void restartFtn()
    {
        print("inside click");
        SceneManager.LoadScene("RewardDemoScene");
    }

    public void nextFtn()
    {
        print("inside click");
        SceneManager.LoadScene("RewardDemoScene");
    }

    public void resumeFtn()
    {
        print("inside click");
        SceneManager.LoadScene("RewardDemoScene");
    }

    public void backToAdScene()
    {
        SceneManager.LoadScene("Standard_sample");
        print("inside click");
    }

    public void backToGVRScene()
    {
        SceneManager.LoadScene("GVR Ad Scene");
        print("inside click");
    }

    /// <summary>
    /// The only handler here that logs nothing.
    /// </summary>
    public void backToCubeDemo()
    {
        SceneManager.LoadScene("CubeDemoScene");
    }

}
