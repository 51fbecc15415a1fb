/*
 * Handles a projectile that removes itself after 5 seconds. On a collision it spawns a short-lived
 * miniExplosion at the first contact point and destroys itself. Objects tagged "cub" are destroyed
 * along with it, while contacts with "arms" are ignored and the bullet keeps going.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

    public GameObject miniExplosion;

	// Use this for initialization
	void Start () {

        // Ensures a bullet that never hits anything is still cleaned up after 5 seconds.
        Destroy(gameObject,5);
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnCollisionEnter(Collision col)
    {
        print("collision");
        if(col.gameObject.tag=="cub")
        {

            ContactPoint contact = col.contacts[0];

            GameObject o=  (GameObject)Instantiate(miniExplosion, contact.point, transform.rotation);

            // Only "cub" targets are removed; the final else branch leaves what it hits in place.
            Destroy(col.gameObject);
            Destroy(gameObject);

            // The effect is removed after 1 second.
            Destroy(o,1);

        }
        else if(col.gameObject.tag=="arms")
        {
           
        }

        else
        {

            ContactPoint contact = col.contacts[0];

            GameObject o = (GameObject)Instantiate(miniExplosion, contact.point, transform.rotation);

            Destroy(gameObject);
            Destroy(o, 1);
        }
    }



}
