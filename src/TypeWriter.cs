/*
 * Shows a typed-out mission briefing. Start picks the text and two timed callbacks from the
 * "level" value saved in PlayerPrefs, then a coroutine appends the text one character at a time to
 * textComp, with an optional click sound. After the level's delay, laodScene calls canopyDown on
 * the Mission2 component of the same object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TypeWriter : MonoBehaviour {

    public AudioClip typeSound1;
    public string message;
    public Text textComp;
    public float letterPause = 0.2f;

    // Use this for initialization
    void Start () {


       // Levels Scene1 to Scene6 each get their own message and delays; for any other value
       // message keeps its Inspector text and neither callback is scheduled.
       if(PlayerPrefs.GetString("level") == "Scene1")
        {
            print("dfkjsdkfjksd");
            // The number is the delay in seconds before the named method runs once.
            Invoke("ad", 12F);
            Invoke("laodScene", 24);
            message = "Chase and destroy enemy's Fighter Jet heading towards \n the border of his country. He attacked our \n base camp as a result of which our 17 soldiers \n are dead. Destroy him in 120 seconds before it \n enters into the premises of his country.";
        }

        else if (PlayerPrefs.GetString("level") == "Scene2")
        {
            Invoke("ad", 11F);
            Invoke("laodScene", 22);
            message = "2 enemy's Fighter Jets are escaping after destroying \n60% of our airbase. Luckily our Air Force Commander is \nsafe. Destroy them and make sure that their country \nmates will see their jets wreckage in the news.";
        }


        else if (PlayerPrefs.GetString("level") == "Scene3")
        {
            Invoke("ad", 7F);
            Invoke("laodScene", 13);
            message = "Eliminate the wandering jet in our country's perimeter, you\n have only 100 seconds to do that. So be\n quick before it vanishes.";
        }

        else if (PlayerPrefs.GetString("level") == "Scene4")
        {
            Invoke("ad", 10F);
            Invoke("laodScene", 21);
            message = "We have spotted 2 jets in out north-east area\n, they are going back after doing some flight \nanalysis over the area. Destroy them before they even\n knew that we have spotted them You have 100 seconds\n to do that.";
        }


        else if (PlayerPrefs.GetString("level") == "Scene5")
        {
            Invoke("ad", 12F);
            Invoke("laodScene", 23);
            message = "Our city population is under terrorists attack, they hijacked one \n of our jet and now they are using it to kill the\n innocent people by firing missiles over the city.\n Chase and show them that we are the guardians \nof this country.";
        }

        else if (PlayerPrefs.GetString("level") == "Scene6")
        {
            Invoke("ad", 3F);
            Invoke("laodScene", 8);
            message = "Our base is under attack \n take off quikly and destroy the intruders";
        }







        
        // Cleared first so the typed letters do not append to whatever the field showed before.
        textComp.text = string.Empty;
        StartCoroutine(TypeText());
    }

    // Update is called once per frame
    void Update () {
	
	}


    void ad()
    {

    }

    void laodScene()
    {

        // Mission2 must be on this same GameObject, otherwise GetComponent returns null and the
        // call throws.
        GetComponent<Mission2>().canopyDown();
    }













    IEnumerator TypeText()
    {
        // A null message throws here; an empty one ends the coroutine at once.
        foreach (char letter in message.ToCharArray())
        {
            this.textComp.text += letter;
            // The clip plays at the world origin, not at this object.
            if (typeSound1)
                AudioSource.PlayClipAtPoint(typeSound1, new Vector3(0, 0, 0));
            // Each letter waits one frame and then letterPause, so at the default 0.2 s a
            // 100-character message takes a little over 20 seconds.
            yield return 0;
            yield return new WaitForSeconds(letterPause);
        }
    }
}
