using UnityEngine;

public class ResumeButton : MonoBehaviour {

	public GameObject pauseScreen;



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Runs once when enabled: hides the pause screen, restores time, then disables itself.
		pauseScreen.SetActive(false);
		Time.timeScale = 1f;
		gameObject.GetComponent<ResumeButton>().enabled = false;
	}
}
