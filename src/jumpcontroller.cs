/*
 * Drives the player each physics step. It moves forward at a constant speed, jumps on W or Up, and
 * slides while S or Down is held. A groundcheck child clears jumped on landing, and
 * OnCollisionExit2D sets it again.
 */
using UnityEngine;

public class jumpcontroller : MonoBehaviour {
    public float moveSpeed = 0.2f;
	public float jumpSpeed = 10f;
	public bool jumped;
    public bool sliding;
    /// <summary>
    /// Grows by 0.05 each step the slide is held and resets to 0 on release.
    /// </summary>
    private float slidetime;
	public bool canMove = true;

    protected Animator animator;
    public GameObject playerSprite;

    // Use this for initialization
    void Start () {
        animator = playerSprite.gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void FixedUpdate() {
        if (canMove)
        {

            //Move forward at fixed speed
            transform.Translate(new Vector2(1, 0) * moveSpeed * Time.deltaTime);

            if (!jumped)
            {
                transform.Find("JumpSound").gameObject.SetActive(false);
            }

            if ((Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow)) && !jumped)
            {
                jumped = true;
                animator.SetBool("Jumping", true);
                transform.Find("JumpSound").gameObject.SetActive(true);
                // A single impulse of 150 × jumpSpeed; the default 10 gives 1500 upward. jumped
                // blocks a repeat until landing.
                GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 150 * jumpSpeed));

            }

            // Sliding is only allowed on the ground.
            if ((Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow)) && !jumped)
            {

                transform.Find("SlideSound").gameObject.SetActive(true);

                // This halves the y scale from 0.2 to 0.1, and the else branch restores it.
                transform.localScale = new Vector3(0.2f, 0.1f, 1);
				slidetime += 0.05f;

                // The guard makes the 0.2 downward shift and sprite offset change happen only on
                // the first step of a slide.
                if (!sliding)
                {
                    animator.SetBool("Sliding", true);
                    animator.SetBool("Grounded", true);
                    animator.SetBool("Jumping", false);

                    transform.Translate(new Vector2(0, -.2f));
                    playerSprite.GetComponent<FollowObject>().offset.y = 0.1f;
                    sliding = true;
                }

                if (!animator.GetBool("Grounded"))
                {
                    animator.SetBool("Grounded", true);
                }
            }
            else
            {
                transform.Find("SlideSound").gameObject.SetActive(false);
                slidetime = 0;

                transform.localScale = new Vector3(0.2f, 0.2f, 1);
                playerSprite.GetComponent<FollowObject>().offset.y = -0.1f;

                sliding = false;
                animator.SetBool("Sliding", false);
                
            }
        }
        else if (!canMove)
        {
            // The named children must exist, since transform.Find returns null and SetActive would
            // then throw.
            transform.Find("SlideSound").gameObject.SetActive(false);
            transform.Find("JumpSound").gameObject.SetActive(false);
            transform.Find("PunchHitbox").gameObject.SetActive(false);
            transform.Find("DashHitbox").gameObject.SetActive(false);
        }
	}




    void OnCollisionExit2D ()
    {

        // Leaving a collision marks the player airborne, unless they are sliding. A held slide
        // passes 0.1 after three steps (0.05, 0.10, 0.15), after which it no longer protects.
        if (!sliding || slidetime > 0.1f){
			jumped = true;
	    } 
    }
}
