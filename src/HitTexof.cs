using UnityEngine;
using UnityEngine.UI;

public class HitTexof : MonoBehaviour {
	bool chk;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// chk makes sure only one hide is scheduled per showing, so the image stays up one second.
		if(gameObject.GetComponent<Image>().enabled&&!chk){
			chk=true;
			Invoke("dis",1);
		}
	}
	void dis(){
		gameObject.GetComponent<Image>().enabled=false;
		chk=false;
	}
}
