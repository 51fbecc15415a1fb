using UnityEngine;

public class guiTextureset : MonoBehaviour
{

    // Use this for initialization
    void Awake()
    {
        // Scales the inset by screen height against a 470-pixel reference and centres it. For
        // example, a height of 940 doubles the size.
        Rect r = GetComponent<GUITexture>().pixelInset;
        r.width *= Screen.height / 470f; // landscape mode on mobile - use height
        r.height *= Screen.height / 470.0f;
        r.x = -r.width / 2.0f;
        r.y = -r.height / 2.0f;
        GetComponent<GUITexture>().pixelInset = r;
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
