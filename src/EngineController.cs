/*
 * Switches the engine on each press, using the slider's active state to decide the direction. The
 * brake, JetController, thrust effect and both wing lines are switched along with it.
 */
using UnityEngine;

public class EngineController : MonoBehaviour {
    public GameObject slider, Brake;
    public JetController jc;
    public GameObject EngineThrust, WingLine1, WingLine2;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Engine()
    {
		// activeInHierarchy is also false when a parent is inactive, and in that case this branch
		// turns everything on.
		if(!slider.activeInHierarchy)
        {
            slider.SetActive(true);
            Brake.SetActive(true);
            jc.enabled = true;
            EngineThrust.SetActive(true);
            WingLine1.SetActive(true);
            WingLine2.SetActive(true);
        }
		else
        {
			slider.SetActive(false);
            Brake.SetActive(false);
            jc.enabled = false;
            EngineThrust.SetActive(false);
            WingLine1.SetActive(false);
            WingLine2.SetActive(false);
        }
    }
}
