/*
 * Starts and ends the player's punch from left-arrow or A input, keeping the animator's "Punching"
 * bool, the object's tag and the "PunchHitbox" child in step. Because the tag is shared with the
 * dash code, either action blocks the other from starting. A punch needs no jump, no slide and
 * canMove. timeBased picks between ending after punchTime seconds or on key release.
 */
using UnityEngine;

public class PunchLogic : MonoBehaviour {
	
	public bool timeBased;
	public bool isPunching;
	private float timeCheck;
	public float punchTime = 1f;
	protected Animator animator;
	
	// Use this for initialization
	void Start () {
		animator = GetComponent<jumpcontroller>().playerSprite.gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		// Check for activation requirements here
		if(!GetComponent<jumpcontroller>().jumped){
			if(!GetComponent<jumpcontroller>().sliding && GetComponent<jumpcontroller>().canMove){
				if(Input.GetKey (KeyCode.LeftArrow) || Input.GetKey (KeyCode.A)){
					if(!animator.GetBool("Dashing") && !animator.GetBool("Punching") && timeCheck < punchTime && tag != "Dashing" && tag != "Punching"){
						animator.SetBool("Punching", true);
						isPunching = true;
						tag = "Punching";
						transform.Find("PunchHitbox").gameObject.SetActive(true);
					}
				}
			}
		}
		
		if(timeBased){
			// Example: punchTime 1 and 0.4 s frames take timeCheck to 0.4, 0.8, 1.2; on the next
			// frame 1.2 is past punchTime and the else branch ends the punch.
			if(animator.GetBool("Punching") && timeCheck < punchTime){
				isPunching = true;
				timeCheck += Time.deltaTime;
			}else if(timeCheck > punchTime){
				if(isPunching || animator.GetBool("Punching")){
					animator.SetBool("Punching",false);
					isPunching = false;
					this.tag = "Player";
					transform.Find("PunchHitbox").gameObject.SetActive(false);
				}
			}
			if(!animator.GetBool("Punching") && !Input.GetKey(KeyCode.A)){
				if(timeCheck != 0){
					timeCheck = 0;
				}
			}
		}else{
			// In release mode the punch also ends on sliding, losing canMove or jumping, so the
			// hitbox is switched off in those states.
			if((animator.GetBool("Punching") && (!Input.GetKey (KeyCode.A) && !Input.GetKey (KeyCode.LeftArrow))) || GetComponent<jumpcontroller>().sliding || !GetComponent<jumpcontroller>().canMove || GetComponent<jumpcontroller>().jumped){
				animator.SetBool("Punching",false);
				this.tag = "Player";
				transform.Find("PunchHitbox").gameObject.SetActive(false);
				isPunching = false;
			}else if(!transform.Find("PunchHitbox").gameObject.activeInHierarchy){
				if(Input.GetKey(KeyCode.A) || Input.GetKey (KeyCode.LeftArrow)){
					if(Time.timeScale == 1){
						if(GetComponent<jumpcontroller>().canMove){
							if(tag != "Dashing" && tag == "Punching"){
								transform.Find("PunchHitbox").gameObject.SetActive(true);
							}
						}
					}
				}
			}
		}
		
	}
}
