/*
 * Starts and ends the player's dash from right-arrow or D input, keeping the animator's "Dashing"
 * bool, the object's tag and the "DashHitbox" child in step. A dash begins only when not jumped,
 * not sliding, canMove is set and neither dash nor punch is running. timeBased picks between
 * ending after dashTime seconds or on key release.
 */
using UnityEngine;

public class DashLogic : MonoBehaviour {
	
	public bool timeBased;
	public bool isDashing;
	private float timeCheck;
	public float dashTime = 1f;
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
				if(Input.GetKey (KeyCode.RightArrow) || Input.GetKey (KeyCode.D)){
					if(!animator.GetBool("Dashing") && !animator.GetBool("Punching") && timeCheck < dashTime && tag != "Dashing" && tag != "Punching"){
						animator.SetBool("Dashing", true);
						isDashing = true;
						tag = "Dashing";
						transform.Find("DashHitbox").gameObject.SetActive(true);
					}
				}
			}
		}

		if(timeBased){
			if(animator.GetBool("Dashing") && timeCheck < dashTime){
				isDashing = true;
				timeCheck += Time.deltaTime;
			}else if(timeCheck > dashTime){
				if(isDashing || animator.GetBool("Dashing")){
					animator.SetBool("Dashing",false);
					isDashing = false;
					this.tag = "Player";
					this.transform.Find("DashHitbox").gameObject.SetActive(false);
				}
			}
			// timeCheck resets only once the dash has ended and D is released, so holding D blocks
			// a new dash, since the start check needs timeCheck below dashTime; only D is tested
			// here.
			if(!animator.GetBool("Dashing") && !Input.GetKey(KeyCode.D)){
				if(timeCheck != 0){
					timeCheck = 0;
				}
			}
		}else{
			if((animator.GetBool("Dashing") && (!Input.GetKey (KeyCode.D) && !Input.GetKey (KeyCode.RightArrow))) || GetComponent<jumpcontroller>().sliding || !GetComponent<jumpcontroller>().canMove || GetComponent<jumpcontroller>().jumped){
				animator.SetBool("Dashing",false);
				this.tag = "Player";
				this.transform.Find("DashHitbox").gameObject.SetActive(false);
				isDashing = false;
			}else if(!this.transform.Find("DashHitbox").gameObject.activeInHierarchy){
				if(Input.GetKey(KeyCode.D) || Input.GetKey (KeyCode.RightArrow)){
					if(Time.timeScale == 1){
						if(GetComponent<jumpcontroller>().canMove){
							if(this.tag == "Dashing" && tag != "Punching"){
								this.transform.Find("DashHitbox").gameObject.SetActive(true);
							}
						}
					}
				}
			}
		}
		
	}
}
