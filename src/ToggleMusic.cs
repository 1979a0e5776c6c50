/*
 * Flips the "music" preference once when spawned, then destroys its own GameObject so the flip
 * happens a single time.
 */
using UnityEngine;


public class ToggleMusic : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
        //Toggle the music
        if (PlayerPrefs.GetInt("music", 0) == 0) {
            print("Turning On Music");
            PlayerPrefs.SetInt("music", 1);
        } else {
            print("Turning Off Music");
            PlayerPrefs.SetInt("music", 0);
        }
        Destroy(this.gameObject);
    }
}
