/*
 * Tilts the camera from player input and pulls it back along z during strong input. Input comes
 * from the calibrated accelerometer on Android and from the Horizontal and Vertical axes
 * elsewhere, and both are clamped to -1..1. Rotation eases toward angles proportional to the input
 * each frame. While JetController.Landed is false, input beyond 0.35 on either axis pulls the
 * camera back toward -20, and weaker input eases it back to the z it had at Start.
 */
using UnityEngine;

public class CamController : MonoBehaviour {

    Vector3 rot;
    Vector3 input;
    private float temp;
    // Use this for initialization
    void Start () {
        rot = transform.localEulerAngles;
        // Resting z captured at Start; the camera returns to it when input is weak.
        temp = transform.localPosition.z;
    }

    // Update is called once per frame
    void Update()
    {
        input = (Application.platform == RuntimePlatform.Android) ? AccelerometerCalibrator.CalliberatedInput : new Vector3(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));

        if (Application.platform == RuntimePlatform.Android) {
            // Android tilt is amplified before clamping: a vertical reading of 0.5 becomes 0.8.
            input.y = input.y * 1.6f;
        }
       
        input.x = Mathf.Clamp(input.x, -1f, 1f);
        input.y = Mathf.Clamp(input.y, -1f, 1f);

        // Full input targets 12° pitch, 20° yaw and 50° roll. Pitch eases faster (rate 5) than yaw
        // and roll (1.5).
        rot.x = Mathf.LerpAngle(rot.x, input.y * 12, Time.deltaTime * 5f);
        rot.y = Mathf.LerpAngle(rot.y, input.x * 20, Time.deltaTime * 1.5f);
        rot.z = Mathf.LerpAngle(rot.z, input.x *50, Time.deltaTime*1.5f);
        transform.localEulerAngles = rot;

        if (JetController.Landed==false)
         {
           // Any axis at or beyond ±0.35 counts as strong input.
           if (input.y <= (-0.35f) || input.y >= 0.35f || input.x <= (-0.35f) || input.x >= 0.35f)
           {
                // Pull-back stops once z reaches -20. From z -10 with a 0.02 s frame, Lerp(-10,
                // -12, 0.06) gives -10.12.
                if (transform.localPosition.z > -20)
                {
                    transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, Mathf.Lerp(transform.localPosition.z, (transform.localPosition.z - 2.0f), Time.deltaTime * 3));
                }
           }
           else
           {
               if (input.y > (-0.35f) || input.y <0.35f || input.x > (-0.35f) || input.x < 0.35f)
               {
                   // Eases toward the Start z at the same rate used for pulling back.
                   transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, Mathf.Lerp(transform.localPosition.z, temp, Time.deltaTime * 3));
               }
           }
        }
    }

}
