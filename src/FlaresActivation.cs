/*
 * Watches every object tagged missile. When one comes within 75 units and no countermeasure is
 * active, it plays Flares on a coin flip and retags that missile two seconds later; a new trigger
 * is allowed again after three seconds.
 */
using UnityEngine;
using System.Collections;

public class FlaresActivation : MonoBehaviour {
	bool emit;
	public ParticleSystem Flares;
	public ParticleSystem Flares2;
	GameObject[] missiles;
	// Use this for initialization
	void Start () {
		if(GameObject.FindGameObjectsWithTag("missile").Length>0){
			missiles=GameObject.FindGameObjectsWithTag("missile");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(GameObject.FindGameObjectsWithTag("missile").Length>0){
			missiles=GameObject.FindGameObjectsWithTag("missile");

			for(int i=0;i<missiles.Length;i++){
				float dist=Vector3.Distance(transform.position, missiles[i].transform.position);
				// emit stays set until stopFlares runs, so only the first close missile in each
				// 3-second window is handled.
				if(dist<=75&&!emit){
					int rnd=Random.Range(0,2);
					if(rnd==0){
						Flares.Play();
					}
					StartCoroutine(Change(missiles[i]));
					emit=true;
					Invoke("stopFlares",3f);
				}
			}
		}
	}
	IEnumerator Change(GameObject a){
		yield return new WaitForSeconds(2);
		if(a!=null){
			a.tag="Bullet";
		}
	}
	void stopFlares(){
		Flares2.Pause();
		emit=false;
	}
}
