using UnityEngine;

/// <summary>
/// A trigger child of the player that tracks ground contact. It clears the parent jumpcontroller's
/// jumped flag and drives the animator's Grounded and Jumping flags.
/// </summary>
public class groundcheck : MonoBehaviour
{

    protected Animator animator;

    void Start()
    {
        // The animator comes from the parent's playerSprite, so this must be a direct child of the
        // jumpcontroller object.
        animator = transform.parent.GetComponent<jumpcontroller>().playerSprite.gameObject.GetComponent<Animator>();
    }

	// Update is called once per frame
	void Update () {
	
	}



	void OnTriggerStay2D (Collider2D col)
	{
		if (transform.parent.GetComponent<jumpcontroller> ().jumped && col.gameObject.tag == "Ground") {
			transform.parent.GetComponent<jumpcontroller> ().jumped = false;
            animator.SetBool("Jumping", false);
            animator.SetBool("Grounded", true);
		} else if (!transform.parent.GetComponent<jumpcontroller>().jumped && col.gameObject.tag == "Ground"){
            animator.SetBool("Grounded", true);
        }
	}

	/// <summary>
	/// This fires when any collider leaves, not only "Ground", so Grounded is cleared.
	/// </summary>
	void OnTriggerExit2D ()
	{
        animator.SetBool("Grounded", false);
	}
}
