using UnityEngine;

// Starts the rewarded cube as soon as the deeplink is converted.
public class AutoStartRewarded : MonoBehaviour {

	bool mustStart = true;

	// Update is called once per frame
	void Update () {
		// Enters on the first frame, after every Start, and never again.
		if (mustStart) {
			GetComponent<VideoCubeMode>().Enter();
			mustStart = false;
		}
	}
}
