/*
 * Does nothing: both Start and Update are empty.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {



	void Start(){
	}

	void Update(){}
}
