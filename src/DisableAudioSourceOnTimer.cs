using UnityEngine;

public class DisableAudioSourceOnTimer : MonoBehaviour {

	public float timeToDisable;
	private float timeRemaining;

	// Use this for initialization
	void Start () {
		timeRemaining = timeToDisable;
	}

	// Update is called once per frame
	void Update () {
		// Counts only while enabled and rearms on disable, so each re-enable plays for
		// timeToDisable seconds.
		if(GetComponent<AudioSource>().enabled){
			timeRemaining -= Time.deltaTime;
			if(timeRemaining <= 0){
				timeRemaining = timeToDisable;
				GetComponent<AudioSource>().enabled = false;
			}
		}
	}
}
