using UnityEngine;

/// <summary>
/// Turns the camera round the scene while enabled: round the target about the world up axis, or in
/// place about the world up axis when there is no target. ShowCase switches it on and off.
/// </summary>
public class camRot : MonoBehaviour {

	public Transform target;
	/// <summary>
	/// Degrees per second.
	/// </summary>
	public float speed = 10f;

	void Update () {
		Quaternion turn = Quaternion.AngleAxis(speed * Time.deltaTime, Vector3.up);
		if (target) {
			Vector3 pivot = target.position;
			transform.position = pivot + turn * (transform.position - pivot);
		}
		transform.rotation = turn * transform.rotation;
	}
}
