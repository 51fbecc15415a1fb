using UnityEngine;

public class DemoAI : MonoBehaviour {

    public FireController f;
    public gui g;
	// Use this for initialization
	void Start () {
        f.chk = true;
        // The first shot comes after 10 s. The repeat interval is chosen once, as 5 to 11 s,
        // because the integer Range excludes 12.
        InvokeRepeating("fire", 10, Random.Range(5, 12));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void fire()
    {
        // Refills Ammo to 2 on every call, so the missile fires each time.
        g.GuidedMissile.Ammo=2;
        g.FireGMissile();
    }
}
