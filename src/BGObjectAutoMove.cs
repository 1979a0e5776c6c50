/*
 * Moves this object right each physics step by moveSpeed units per second of frame time.
 */
using UnityEngine;

public class BGObjectAutoMove : MonoBehaviour {

	public float moveSpeed = 0.05f;

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		transform.Translate (new Vector2 (1,0) * moveSpeed * Time.deltaTime);
	}
}
