/*
 * Each physics step places the camera at the target's x plus offset.x, with y and z taken directly
 * from offset. When workWithAbsinth is set, offset.x switches between two values by the player's
 * effect.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour {

	public bool workWithAbsinth;
	public float absinthXOffset;
	public float nonAbsinthXOffset;
	public Transform camtarget;
	public Vector3 offset;

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		if(workWithAbsinth && GameObject.Find("player").GetComponent<TransformCheck>().currentEffect == "Absinth"){
			offset = new Vector3(absinthXOffset, offset.y, offset.z);
		}else if(workWithAbsinth && GameObject.Find("player").GetComponent<TransformCheck>().currentEffect != "dead"){
			offset = new Vector3(nonAbsinthXOffset, offset.y, offset.z);
		}
		transform.position = new Vector3(camtarget.position.x + offset.x,offset.y, offset.z);
	}
}
