/*
 * Animates an image's width like a level meter: every second it picks a new target r, and Update
 * eases the x scale toward it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Linesmovement : MonoBehaviour {

    public Image self;
    public float r;
    // Use this for initialization
    void Start () {
        self = gameObject.GetComponent<Image>();
        InvokeRepeating("Change", 0f, 1f);
	}
	
	// Update is called once per frame
	void Update () {
        self.rectTransform.localScale = new Vector3(Mathf.Lerp(self.rectTransform.localScale.x, r, Time.deltaTime * 1.5f), self.rectTransform.localScale.y, self.rectTransform.localScale.z);
	}

    void Change()
    {
        // The integer range gives 0 to 9, so r is one of 0, 0.1 … 0.9.
        r = Random.Range(0, 10) / 10f;
    }
}
