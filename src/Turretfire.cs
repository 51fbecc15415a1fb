/*
 * Each physics step, turns the turret toward the object tagged "Player" and fires the weapon when
 * the player is within Range, visible along a raycast and nearly straight ahead, spacing shots at
 * least delay seconds apart.
 */
using UnityEngine;


public class Turretfire : MonoBehaviour {

    GameObject target;
    public int Range;
    public WeaponLauncher weapon;
    public float delay;
    private float t;
    bool fire;
	// Use this for initialization
	void Start () {
        t = Time.time;
        target = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void FixedUpdate ()
    {
        if (target)
        {


            Quaternion goRot = Quaternion.LookRotation(target.transform.position - transform.position);
            // Inside FixedUpdate Time.deltaTime is the fixed step, so with 0.02 s the turret
            // closes a tenth of the remaining angle per step.
            transform.rotation = Quaternion.Lerp(transform.rotation, goRot, Time.deltaTime * 5);


            float distance = Vector3.Distance(transform.position, target.transform.position);

            RaycastHit hit;
            Vector3 direction = (target.transform.position - transform.position).normalized;
            // If the ray hits nothing, fire keeps its value from the previous step.
            if (Physics.Raycast(transform.position, direction, out hit))
            {
                Debug.DrawLine(transform.position, hit.point, Color.green);

                if (hit.collider.tag == "Player")
                {
                    fire = true;
                }

                else
                {
                    fire = false;
                }



            }
            if (distance < Range && fire == true)
            {


                Vector3 direction1 = (target.transform.position - transform.position).normalized;
                float result = Vector3.Dot(direction1, transform.forward);
                // A dot product above 0.9 means the player lies within about 25.8 degrees of the
                // turret's forward axis.
                if (result > 0.9)
                {

                    // t holds the time of the last shot, so a new shot waits until delay seconds
                    // have passed since it.
                    if (weapon && t + delay > Time.time)
                    {
                        return;
                    }
                    weapon.Shoot();
                    t = Time.time;
                    // Shoots a bullet from our weapon and saves time of current shot
                }



            }
        }
    }
}
