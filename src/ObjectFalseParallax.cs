/*
 * Each physics step moves this object along x by the player's x change since the last step times
 * speed, keeping its starting y and z; speed 0.5 and a player move of 2 shift it 1.
 */
using UnityEngine;

public class ObjectFalseParallax : MonoBehaviour {

	public float speed;
	private float yLoc;
	private float zLoc;
	private float xLoc;
	private Transform player;
	private float increment;
	private float playerXPos;
	public bool active = true;

	// Use this for initialization
	void Start () {
		player = GameObject.Find("player").transform;
		yLoc = transform.position.y;
		zLoc = transform.position.z;
		playerXPos = player.transform.position.x;
	}
	
	void FixedUpdate () {
		if(active){
			increment = player.transform.position.x - playerXPos;
			xLoc = transform.position.x + increment * speed;
			transform.position = new Vector3(xLoc, yLoc, zLoc);
			playerXPos = player.transform.position.x;
		}

	}
}
