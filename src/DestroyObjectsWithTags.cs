/*
 * Destroys any object staying inside this trigger whose tag equals tagToDestroy.
 */
using UnityEngine;

public class DestroyObjectsWithTags : MonoBehaviour {

	public string tagToDestroy;

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerStay2D(Collider2D col){
		if(col.gameObject.tag == tagToDestroy){
			Destroy(col.gameObject);
		}
	}
}
