/*
 * Counts timeToLoad down. At zero, or when canSkip lets Escape or Return skip, it restores normal
 * time scale and loads levelName or reloads the current level.
 */
using UnityEngine;

public class LoadLevelOnTimer : MonoBehaviour {

	public string levelName;
	public float timeToLoad;
	public bool sameLevel;
	public bool canSkip;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		timeToLoad -= Time.deltaTime;
		if(timeToLoad <= 0 || (canSkip && (Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Return)))){
			Time.timeScale = 1f;
			if(!sameLevel){
				Application.LoadLevel(levelName);
			}else{
				Application.LoadLevel(Application.loadedLevel);
			}
		}
	}
}
