using UnityEngine;

public class InterstitialPreloader : MonoBehaviour {

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Each call adds another AdManager component to this object.
	/// </summary>
	public void PreloadInterstitial() {
		gameObject.AddComponent<AdManager> ();
	}
}
