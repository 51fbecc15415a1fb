/*
 * After a 3.5-second delay, loads the menu2 scene asynchronously and each frame stretches bar's x
 * scale to twice the reported load progress.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Splash : MonoBehaviour
{
	AsyncOperation asyncvar;
	public Transform bar ;
	// Use this for initialization
	void Start ()
	{
		Invoke ("MenuLoad", 3.5f);
	}
	void Update(){
		if (asyncvar != null) {

			bar.localScale = new Vector3 (asyncvar.progress * 2, bar.localScale.y, bar.localScale.z);
		}
	}

	void MenuLoad ()
	{
		asyncvar =Application.LoadLevelAsync ("menu2");
		Lod ();
	}

	IEnumerator Lod(){
		
		yield return asyncvar;
		
	}
}
