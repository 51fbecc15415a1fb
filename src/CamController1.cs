/*
 * Tilts the camera toward input-scaled angles each frame, using accelerometer input on Android and
 * axes elsewhere, with no clamping and no zoom.
 */
using UnityEngine;

public class CamController1 : MonoBehaviour {

    Vector3 rot;
    Vector3 input;

    // Use this for initialization
    void Start()
    {
        rot = transform.localEulerAngles;
        
    }

    // Update is called once per frame
    void Update()
    {

        input = (Application.platform == RuntimePlatform.Android) ? AccelerometerCalibrator.CalliberatedInput : new Vector3(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));

        // Full input targets 42° pitch, 70° yaw and 50° roll. Unclamped Android input can exceed
        // these.
        rot.x = Mathf.LerpAngle(rot.x, input.y * 42, Time.deltaTime*1.75f);
        rot.y = Mathf.LerpAngle(rot.y, input.x *70, Time.deltaTime * 1.5f);
        rot.z = Mathf.LerpAngle(rot.z, input.x * 50, Time.deltaTime * 1.5f);
        transform.localEulerAngles = rot;

       
        }
}
