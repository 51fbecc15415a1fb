/*
 * Keeps the object distance units behind its target and facing it, falling back to CamHelper; with
 * the target at the origin facing +z and distance 10, the object sits at (0,0,-10).
 */
using UnityEngine;
 
public class SmoothFollowBB : MonoBehaviour {
    public Transform target;
    public int distance;
 
    void Start() {
		if(target == null){
			target = GameObject.Find("CamHelper").transform;
		}
	}
 
    void LateUpdate() {
        if(!target) { return; }
        transform.position = target.position - target.forward.normalized * distance;
        transform.LookAt(target);
    }
}
