using UnityEngine;

public class VirtualSkyAdLoader : MonoBehaviour {

    public GameObject cam;

	// Use this for initialization
	void Start () {
        // Load is deferred two seconds after start.
        Invoke("LoadAd", 2f);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void LoadAd()
    {
    }

    public void ShowAd()
    {
    }

}
