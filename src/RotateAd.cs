using UnityEngine;

public class RotateAd : MonoBehaviour {
    /// <summary>
    /// Degrees per second about its own up axis.
    /// </summary>
    float rotateSpeed = 6f;
    float resetDamping = 0.05f;

    bool isRotating = true;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (isRotating == true)
        {
            transform.Rotate(Vector3.up * Time.deltaTime * rotateSpeed);
        }
        else
        {
            // While stopped, eases 5% per frame toward facing away from the main camera.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(transform.position - Camera.main.transform.position), resetDamping);
        }

	}

    public void stopRotation()
    {
        isRotating = false;

    }

    public void startRotation()
    {
        isRotating = true;
    }
}
