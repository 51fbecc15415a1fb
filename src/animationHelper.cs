using UnityEngine;
using UnityEngine.UI;
using TouchControlsKit;

public class animationHelper : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnEnable()

    {
        // Flips the fill origin between 0 and 1 on each enable. Other origins are left unchanged.
        if (gameObject.GetComponent<Image>().fillOrigin == 0)
            gameObject.GetComponent<Image>().fillOrigin = 1;

        else if (gameObject.GetComponent<Image>().fillOrigin == 1)

            gameObject.GetComponent<Image>().fillOrigin = 0;
    }
}
