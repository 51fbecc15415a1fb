/*
 * Moves this object right each frame and, every delay seconds, sets it to a random height that is
 * nonzero only while A is held; the object destroys itself after ten seconds.
 */
using UnityEngine;

public class ECG : MonoBehaviour {

	private float t;
	public float delay;
	public float zMovementSpeed = 5f;
	public float Lower_val;
	public float Upper_val;
	void Start () {
		t=Time.time;
		Destroy(gameObject,10);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.A))
		{
			Lower_val=-3;
			Upper_val=3;
		}else{
			Lower_val=0;
			Upper_val=0;
		}
		transform.Translate(Vector3.right * Time.deltaTime * zMovementSpeed);
		if(Time.time>t + delay)
		{
			transform.position = new Vector3(transform.position.x,Random.Range(Lower_val,Upper_val),transform.position.z);
			t=Time.time;
		}
	}
}
