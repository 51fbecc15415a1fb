using UnityEngine;

public class Enableactive : MonoBehaviour {
	public GameObject Bg;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Shows the backdrop while this object is active; the null check covers the backdrop being
	/// destroyed first on teardown.
	/// </summary>
	void OnEnable(){
		Bg.SetActive(true);
	}
	void OnDisable(){
		if(Bg!=null)
		Bg.SetActive(false);
	}
}
