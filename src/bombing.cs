/*
 * Schedules fir once a second after a random delay; fir shoots bbb only when a forward raycast
 * hits something tagged "ground".
 */
using UnityEngine;

public class bombing : MonoBehaviour {

    public WeaponLauncher bbb;
    // Use this for initialization
    void Start () {
        InvokeRepeating("startBombing", 0f, 1);

    }
	
	// Update is called once per frame
	void Update ()
    {

    }

   



   void startBombing()
    {
        // The int overload of Random.Range excludes 3, so the delay is 0, 1 or 2 seconds.
        Invoke("fir",  Random.Range(0,3) );
      











    }


    void fir()
    {
        RaycastHit hit;
       if( Physics.Raycast(transform.position, transform.forward, out hit ))
        {
            if (hit.collider.gameObject.tag == "ground")
            {
                bbb.Shoot();

            }
        }
    }
}
