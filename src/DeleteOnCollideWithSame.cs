using UnityEngine;

/// <summary>
/// Removes this object while it overlaps another with the same tag.
/// </summary>
public class DeleteOnCollideWithSame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// 3D trigger callback, so it needs 3D colliders. Both objects of a pair may run it and both
	/// may be destroyed.
	/// </summary>
	void OnTriggerStay(Collider col){
		if (col.gameObject.tag == this.gameObject.tag){
			print (this.gameObject.name + " was colliding with an object of the same type; deleting");
			Destroy(this.gameObject);
		}
	}
}
