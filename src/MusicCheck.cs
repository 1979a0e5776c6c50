/*
 * Sets the AudioSource volume from the "music" preference. A value of 0 mutes it and any other
 * value uses normalVolume.
 */
using UnityEngine;

public class MusicCheck : MonoBehaviour {
    private bool activeCheck = true;
    public float normalVolume = 1f;
    // Use this for initialization
    void Start () {
        if (PlayerPrefs.GetInt("music") == 0) {
            GetComponent<AudioSource>().volume = 0;
        } else {
            GetComponent<AudioSource>().volume = normalVolume;
        }
	}
	
	// Update is called once per frame
	void Update () {
        
        // This runs every frame, so a toggle made elsewhere takes effect at once. A missing key
        // reads as 0, which means muted.
        if (activeCheck) {
            if (PlayerPrefs.GetInt("music") == 0) {
                GetComponent<AudioSource>().volume = 0;
            } else {
                GetComponent<AudioSource>().volume = normalVolume;
            }
        }
    }
}
