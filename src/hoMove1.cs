using UnityEngine;

/// <summary>
/// Moves its object along the waypoints at a constant speed, facing the waypoint it is heading for.
/// point is that waypoint's index: it advances when the waypoint is reached and stays on the last
/// one, where the object stops. gui fails the mission once point equals its EndPoint.
/// </summary>
public class hoMove1 : MonoBehaviour {

	public Transform[] waypoints;
	/// <summary>
	/// Units per second.
	/// </summary>
	public float speed = 10f;
	public int point;

	void Update () {
		if (waypoints == null || waypoints.Length == 0) {
			return;
		}
		point = Mathf.Clamp(point, 0, waypoints.Length - 1);
		Transform target = waypoints[point];
		if (!target) {
			return;
		}

		Vector3 toTarget = target.position - transform.position;
		float step = speed * Time.deltaTime;
		if (toTarget.magnitude <= step) {
			transform.position = target.position;
			if (point < waypoints.Length - 1) {
				point++;
			}
		} else {
			transform.position += toTarget / toTarget.magnitude * step;
		}

		if (waypoints[point]) {
			transform.LookAt(waypoints[point]);
		}
	}
}
