/*
 * Toggles between a cockpit camera and a crosshair view, from the C key or a UI call to
 * CockPitView. The cockpit camera and crosshair are found by tag at Start and may be null, so each
 * is checked before use. CrossHairCam is an inspector reference and is switched together with the
 * crosshair.
 */
using UnityEngine;

public class CameraSwitch : MonoBehaviour {

    public GameObject CockPitCam;
    public GameObject CrossHair;
    public GameObject CrossHairCam;
    public bool c;

	// Use this for initialization
	void Start () {

        // Tag lookups return null when no object has the tag, hence the null checks in
        // CockPitView.
        CockPitCam = GameObject.FindGameObjectWithTag("cockpitcam");
        CrossHair = GameObject.FindGameObjectWithTag("Crosshair");

        // Deactivating and then activating the object runs its disable and enable callbacks once
        // at start.
        CrossHairCam.SetActive(false);
        CrossHairCam.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.C))
        {
            CockPitView();
        }
	}

    public void CockPitView()
    {
        // c true means cockpit view; each call flips it.
        c = !c;

        if (c)
        {
           
            if (CockPitCam != null)
            {
                CockPitCam.GetComponent<Camera>().enabled = true;
            }
            if (CrossHair != null)
            {
                CrossHair.SetActive(false);
                // CrossHairCam is only switched when the crosshair was found.
                CrossHairCam.SetActive(false);
            }
        }
      else
        {
           
            if (CockPitCam != null)
            {
                CockPitCam.GetComponent<Camera>().enabled = false;
            }
            if (CrossHair != null)
            {
                CrossHair.SetActive(true);
                // After gui.MComp is set, the crosshair returns but its camera stays off.
                if (!gui.MComp)
                {
                    CrossHairCam.SetActive(true);
                }
               
            }
        }
    }
}
