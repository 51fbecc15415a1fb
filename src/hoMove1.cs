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
		Transform target = waypoints[point];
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

		transform.LookAt(waypoints[point]);
	}
}
