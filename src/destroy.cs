using UnityEngine;
using UnityEngine.UI;
using TouchControlsKit;

public class destroy : MonoBehaviour {

    public GameObject otherJet;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Disabling or destroying this object switches otherJet on.
    /// </summary>
    void OnDisable()
    {
        otherJet.SetActive(true);
    }
}
