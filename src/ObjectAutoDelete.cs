using UnityEngine;

/// <summary>
/// Destroys this object once it falls behind or away from the camera by the set margins.
/// </summary>
public class ObjectAutoDelete : MonoBehaviour {

	//Ex. 30ish
	//If pos.x < cam.pos.x - minDistToDelete, delete this
	public float minDistToDelete;

	//I.E. -5
	//If pos.y < cam.pos.y + minDistToDeleteY, delete this
	public float minDistToDeleteY;

	Transform cam;

	// Use this for initialization
	void Start () {
		cam = GameObject.Find ("Main Camera").transform;
	}
	
	// Update is called once per frame
	void Update () {
		// A positive margin deletes objects left of the camera; zero or negative compares the
		// other way, so -10 deletes anything right of camera.x + 10.
		if (minDistToDelete > 0) {
			if (transform.position.x < cam.position.x - minDistToDelete) {
				Destroy (this.gameObject);
			}
		} else {
			if (transform.position.x > cam.position.x - minDistToDelete) {
				Destroy (this.gameObject);
			}
		}


        // Zero turns the vertical check off.
        if (minDistToDeleteY < 0) {
            if (transform.position.y < cam.position.y + minDistToDeleteY) {
                Destroy(this.gameObject);
            }
        } else if (minDistToDeleteY > 0) {
            if (transform.position.y > cam.position.y + minDistToDeleteY) {
                Destroy(this.gameObject);
            }
        }
    }
}
