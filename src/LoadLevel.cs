using UnityEngine;

public class LoadLevel : MonoBehaviour {

	public string levelName;
	public bool sameLevel;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Loads on its first frame, resetting timeScale so a paused game runs in the new scene.
		Time.timeScale = 1f;
		if(!sameLevel){
			Application.LoadLevel(levelName);
		}else{
			Application.LoadLevel(Application.loadedLevel);
		}
		
	}
}
