using UnityEngine;

public class DeleteOnTimer : MonoBehaviour {

	public float timeToDelete;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Counts down in scaled time, so the timer stops while paused.
		timeToDelete -= Time.deltaTime;
		if(timeToDelete <= 0){
			Destroy(gameObject);
		}
	}
}
