using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// "Back to game" button which displays upon bringing the camera up. This is used as a fail-safe to exit
/// an interstitial ad.
/// </summary>
public class ButtonConfig360 : MonoBehaviour {
  public InterstitialConfig config;
  public Texture buttonTriggeredTexture;
  public NotificationCubeMode notificationManager;
  public GameObject loadingBar;
  
  void Start () {
    GetComponent<GazeButton>().OnGazeFinished += On360ButtonPressed;
  }

  private void On360ButtonPressed() {
    loadingBar.SetActive(false);
    notificationManager.Notify();
    GetComponent<Renderer>().material.mainTexture = buttonTriggeredTexture;
    // Keeps the texture's aspect ratio: a 512×256 texture gives 2, so the width becomes twice the
    // height.
    float textureRatio = (buttonTriggeredTexture.width * 1.0f) / (buttonTriggeredTexture.height * 1.0f);
    Vector3 newScale = transform.localScale;
    newScale.x = newScale.y * textureRatio;
    transform.localScale = newScale;
    // Exits the interstitial four seconds after the press.
    Invoke("PostButtonPressed", 4);
  }

  private void PostButtonPressed() {
    config.ExitInterstitial();
  }
}
