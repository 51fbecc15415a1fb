/*
 * Places the object distance units in front of its target and 7 units below, facing it; with the
 * target at the origin facing +z and distance 10, that is (0,-7,10).
 */
using UnityEngine;
 
public class SmoothFollowBB1 : MonoBehaviour {
    public Transform target;
    public int distance;
 
    void Start() {
	}
 
    void LateUpdate() {
        if(!target) { return; }
		transform.position = target.position - -target.forward.normalized * distance + new Vector3(0f ,-7f ,0f) ;
        transform.LookAt(target);
    }
}
