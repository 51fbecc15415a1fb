using UnityEngine;

public class ChangePosition : MonoBehaviour {
	public GameObject Crdbrd;
	public bool sw=false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void changeView ()
	{
		// Each call flips between two fixed local positions. The first call, with sw false, moves
		// to (-18.6, 0, 5.2).
		sw=!sw;
		if (sw==true) {
			Crdbrd.transform.localPosition=new Vector3(-18.6f,0,5.2f);
		}else{
			Crdbrd.transform.localPosition=new Vector3(3.35f,0,0.2f);
		}
	}
}
