using UnityEngine;

public class FollowCamera : MonoBehaviour {

	private Transform cam;
	public Vector3 offset;

	// Use this for initialization
	void Start () {
		cam = GameObject.Find("Main Camera").transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Tracks the camera every frame, z included, so offset.z sets the depth.
		transform.position = new Vector3(cam.position.x + offset.x,cam.position.y + offset.y,cam.position.z + offset.z);
	}
}
