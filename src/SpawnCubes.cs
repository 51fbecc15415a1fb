using UnityEngine;

public class SpawnCubes : MonoBehaviour {

    public GameObject cube;

	// Use this for initialization
	void Start () {

		for ( int i = 0; i < 200; i++ )
        {
            // 200 cubes placed on a sphere of radius 80 around the world origin.
            Vector3 randPos = Random.onUnitSphere * 80;
            Instantiate(cube, randPos, Quaternion.identity );
        }

        
	}
	
	// Update is called once per frame
	void Update () {
        
    }
}
