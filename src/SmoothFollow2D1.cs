using UnityEngine;

/// <summary>
/// Eases its x and y toward the target's each frame, keeping its own z; used by the mission-select
/// pointer and tracker.
/// </summary>
public class SmoothFollow2D1 : MonoBehaviour {

	public Transform target;
	/// <summary>
	/// Each frame covers smoothSpeed times deltaTime of the remaining distance.
	/// </summary>
	public float smoothSpeed = 5f;

	void Update () {
		if (!target) {
			return;
		}
		Vector3 position = transform.position;
		position.x = Mathf.Lerp(position.x, target.position.x, smoothSpeed * Time.deltaTime);
		position.y = Mathf.Lerp(position.y, target.position.y, smoothSpeed * Time.deltaTime);
		transform.position = position;
	}
}
