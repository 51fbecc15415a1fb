using UnityEngine;

/// <summary>
/// Opens the scene named nam after tim seconds.
/// </summary>
public class Loader : MonoBehaviour {

    public string nam;
    public float tim;
	// Use this for initialization
	void Start () {
        Invoke("lod", tim);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void lod()
    {
        Application.LoadLevel(nam);
    }
}
