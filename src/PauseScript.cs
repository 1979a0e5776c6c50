/*
 * Toggles the pause screen on Escape or Return while the player is not dead, freezing time with
 * timeScale 0 on opening and restoring 1 on closing.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {

	public GameObject pauseScreen;
	protected Animator animator;

	// Use this for initialization
	void Start () {
		animator = GetComponent<jumpcontroller>().playerSprite.gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Return)){
			if(!GetComponent<PlayerLossState>().dead){
				if(!pauseScreen.activeInHierarchy){
					// The slide sound and both hitboxes are switched off before freezing so none
					// stay active while paused.
					transform.Find("SlideSound").gameObject.SetActive(false);
					transform.Find("PunchHitbox").gameObject.SetActive(false);
					transform.Find("DashHitbox").gameObject.SetActive(false);
					pauseScreen.SetActive(true);
					Time.timeScale = 0f;
				}else{
					pauseScreen.SetActive(false);
					Time.timeScale = 1f;
				}
			}
		}
	}
}
