using UnityEngine;

/// <summary>
/// Resets music and sound to on, then loads the Menu scene once timeToWait seconds have passed.
/// </summary>
public class MusicSFXSet : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
        PlayerPrefs.SetInt("music", 1);
        PlayerPrefs.SetInt("sound", 1);
    }
	
	// Update is called once per frame
	void Update () {
		// Keeps counting and reloading each frame until the scene changes.
		timeToWait -= Time.deltaTime;
		
		if (timeToWait < 0){
			Application.LoadLevel("Menu");
		}

	}

	public float timeToWait;
}
