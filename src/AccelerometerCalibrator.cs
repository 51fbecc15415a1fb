using UnityEngine;

/// <summary>
/// Tilt input measured from a rest position: Calliberate takes the device's current acceleration as
/// rest, and CalliberatedInput is the acceleration minus that rest.
/// </summary>
public static class AccelerometerCalibrator {

	static Vector3 rest;

	public static void Calliberate () {
		rest = Input.acceleration;
	}

	public static Vector3 CalliberatedInput {
		get { return Input.acceleration - rest; }
	}
}
