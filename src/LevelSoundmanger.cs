/*
 * At start, scales scene audio by the saved volume settings: the main camera's music source by the
 * music preference and each listed source by the sound preference, each multiplied into its scene
 * volume.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSoundmanger : MonoBehaviour {

    public AudioSource[] Soundaudio;
    public float[] Soun;

    private float musicVolumeTemp;
    
    // Use this for initialization
    void Start()
    {
        musicVolumeTemp = Camera.main.GetComponent<AudioSource>().volume;
        Camera.main.GetComponent<AudioSource>().volume = (musicVolumeTemp * PlayerPrefs.GetFloat("music"));
              
       
       
        for (int i = 0; i < Soundaudio.Length; i++)
        {
            // Soun needs at least as many entries as Soundaudio. Example: a scene volume of 0.8
            // with a sound setting of 0.6 becomes 0.48.
            Soun[i] = Soundaudio[i].GetComponent<AudioSource>().volume;
        }
        for (int i = 0; i < Soundaudio.Length; i++)
        {
            Soundaudio[i].GetComponent<AudioSource>().volume = Soun[i] * PlayerPrefs.GetFloat("sound");
        }
    }
	
	// Update is called once per frame

	   void Update () {
	
	}

    

}
