/*
 * Places this object each frame at the target's x, its y times height, and z minus 100.
 */
using UnityEngine;

public class SmoothFollowTarget : MonoBehaviour {

public Transform target;
public float height = 1.0f;
	void Update()
	{
	Vector3 pos = new Vector3 (target.position.x, target.position.y*height,target.position.z - 100);

					transform.position =pos;

	}

}
