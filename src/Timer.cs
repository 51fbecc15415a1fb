/*
 * Counts down gameTime seconds from when Start runs. It shows the remainder as minutes, seconds
 * and hundredths in three Text fields, and asks CommandSounds on the object tagged "cva" for a cue
 * near 60, 30 and 10 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

    float elapsed;
    float t;
    public float gameTime;
    public float RemainingTime;
    public Text mins;
    public Text secs;
    public Text MilliSecs;

    
    
    // Use this for initialization
	void Start ()
    {
        
        t = Time.time;
	}

    // Update is called once per frame
    void Update()
    {
        elapsed = Time.time - t;
        RemainingTime = gameTime - elapsed;
        // Clamped so the display stops at 00:00:00 instead of going negative.
        if (RemainingTime < 0)
            RemainingTime = 0;

        int minutes = Mathf.FloorToInt(RemainingTime / 60F);
        int seconds = Mathf.FloorToInt(RemainingTime - minutes * 60);
        // Example: 75.437 gives minutes 1 and seconds 15, and floor(7543.7) = 7543 minus 1500
        // leaves 6043, whose last two digits, 43, are shown as hundredths.
        int milliseconds = Mathf.FloorToInt(RemainingTime * 100F);
        milliseconds -= seconds * 100;

        mins.text = string.Format("{00:00}", minutes);
        secs.text = string.Format("{00:00}", seconds);
        MilliSecs.text = string.Format("{00:00}", (milliseconds % 100));
        
        
        // if it is 60 seconds 
        if(RemainingTime <= 60 && RemainingTime >= 59)
        {
            // The cue is requested on every frame while the remainder lies in this one-second
            // window.
            GameObject.FindGameObjectWithTag("cva").GetComponent<CommandSounds>().OneMinuteletf();
        }

        //if it is 30 seconds remaining
        else if(RemainingTime <= 30 && RemainingTime >= 29)
        {
            GameObject.FindGameObjectWithTag("cva").GetComponent<CommandSounds>().ThirtySecondsLeft();
        }

        //if it is 10 seconds remaining
        else if (RemainingTime <= 10 && RemainingTime >= 9)
        {
            GameObject.FindGameObjectWithTag("cva").GetComponent<CommandSounds>().TensecsRemaning();
        }
    }
}
