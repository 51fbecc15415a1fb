using UnityEngine;
using UnityEngine.UI;

public class Disable : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Refills the Image whenever this object is disabled, so it reappears full next time.
	/// </summary>
	void OnDisable(){
		gameObject.GetComponent<Image>().fillAmount=1;
	}
}
