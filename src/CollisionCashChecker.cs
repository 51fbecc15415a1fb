/*
 * Adds Amount to the PlayerPrefs "cash" total the first time this object collides with an object
 * tagged "EnemyJet".
 */
using UnityEngine;

public class CollisionCashChecker : MonoBehaviour {
    public int Amount;
    bool chk;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "EnemyJet")
        {
            // chk limits payout to once per component instance; later hits add nothing.
            if (chk == false)
            {
                PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash", 0) + Amount);
                chk = true;
            }
            
        }
            
        
    }
}
