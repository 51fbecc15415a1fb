/*
 * After movement each frame, eases this object toward a pose trailing player_homove_parent: 175
 * units back on x, 250 on z and Yabove units above.
 */
using UnityEngine;
using TouchControlsKit;

public class follow_homove_obj : MonoBehaviour {

    public GameObject player_homove_parent;
    public int Xdeviation = 0;
    public float Yabove;
    int catch_parent_timer;
    // Use this for initialization
    void Start () {
        catch_parent_timer = 5;
    }
	
	// Update is called once per frame
	void LateUpdate () {
        // Pitch follows with Xdeviation added; LerpAngle takes the short way round at 0/360, and
        // yaw eases at 4 per second against 6 for pitch and roll.
        transform.eulerAngles = new Vector3(Mathf.LerpAngle(transform.eulerAngles.x, player_homove_parent.transform.eulerAngles.x + Xdeviation, 6 * Time.deltaTime), Mathf.LerpAngle(transform.eulerAngles.y, player_homove_parent.transform.eulerAngles.y, 4 * Time.deltaTime), Mathf.LerpAngle(transform.eulerAngles.z, player_homove_parent.transform.eulerAngles.z, 6 * Time.deltaTime));

        // Height eases ten times slower than x and z, since its factor is scaled by 0.1.
        transform.position = new Vector3(Mathf.Lerp(transform.position.x,player_homove_parent.transform.position.x - 175f,5*Time.deltaTime), Mathf.Lerp(transform.position.y, player_homove_parent.transform.position.y + Yabove, 5 * Time.deltaTime*0.1f), Mathf.Lerp(transform.position.z, player_homove_parent.transform.position.z - 250f, 5 * Time.deltaTime));
    }
}
