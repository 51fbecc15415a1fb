/*
 * Shows a hit or a miss sprite on the HitTex image. A collision with an EnemyJet sets chk and
 * shows hit. If chk is still false 1.5 seconds after Start, dis shows miss instead.
 */
using UnityEngine;

public class HittexOn : MonoBehaviour {
	bool chk;
	public Sprite hit;
	public Sprite mis;
	// Use this for initialization	
	void Start () {
		Invoke("dis",1.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision col){
		if(col.collider.gameObject.tag=="EnemyJet"){
			if(GameObject.FindGameObjectWithTag("HitTex")!=null){
				GameObject.FindGameObjectWithTag("HitTex").GetComponent<UnityEngine.UI.Image>().enabled=true;
				GameObject.FindGameObjectWithTag("HitTex").GetComponent<UnityEngine.UI.Image>().sprite=hit;
			}
			chk=true;
		}
	}
	void dis(){
		if(!chk){
			if(GameObject.FindGameObjectWithTag("HitTex")!=null){
				GameObject.FindGameObjectWithTag("HitTex").GetComponent<UnityEngine.UI.Image>().enabled=true;
				GameObject.FindGameObjectWithTag("HitTex").GetComponent<UnityEngine.UI.Image>().sprite=mis;
				// Range(0,3) yields 0, 1 or 2, so the CommandSounds call runs on one miss in
				// three.
				int rnd=Random.Range(0,3);
				if(rnd==2){
					GameObject.FindGameObjectWithTag("cva").GetComponent<CommandSounds>().CleaUpMindd();
				}
			}
		}
	}
}
