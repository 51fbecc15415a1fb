using UnityEngine;

public class SceneLoader : MonoBehaviour {

	public float adTimer;
	public float lodTimer;

	public string SceneName;

	// Use this for initialization
	void Start () {
	
		// The two timers run independently from Start. For example, adTimer 2 and lodTimer 5 show
		// the ad 3 s before SceneName loads. Ads show only when "remove_ads" is 0 or unset.
		Invoke("Ad", adTimer);
		Invoke("lodScene", lodTimer);

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Ad(){

		if(PlayerPrefs.GetInt("remove_ads") == 0) {


			AdsManager.Instance.ShowInterstitail();
			AdsManager.Instance.showBanner();

		}
	}

	void lodScene (){

		Application.LoadLevel(SceneName);
	
	}
}
