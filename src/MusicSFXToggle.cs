using UnityEngine;

/// <summary>
/// Button handlers that flip the saved music and sound settings read by MusicCheck and SoundCheck.
/// </summary>
public class MusicSFXToggle : MonoBehaviour {
	
	// Use this for initialization
    void Start() {
        
    }

    // Update is called once per frame
    void Update () {
	
	}

    //Toggle the music; Called from Chevron Buttons
    public void ToggleMusic()
    {
        // An unset key reads as 0, so the first press turns it on.
        if (PlayerPrefs.GetInt("music") == 0) {
            PlayerPrefs.SetInt("music", 1);
        } else {
            PlayerPrefs.SetInt("music", 0);
        }
    }

    //Toggle the sound; Called from Chevron Buttons
    public void ToggleSound()
    {
        // Same rule as music; an unset key turns sound on.
        if (PlayerPrefs.GetInt("sound") == 0) {
            PlayerPrefs.SetInt("sound", 1);
        } else {
            PlayerPrefs.SetInt("sound", 0);
        }
    }
}
