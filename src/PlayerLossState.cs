/*
 * Kills the player on a collision with anything but ground, unless a punch meets "Punchable", a
 * dash meets "Dashable", or canDie is off. Death stops movement, freezes physics, sets the effect
 * to "dead" and plays the explosion and death animation. It then stores the score; Update keeps
 * the death screen shown.
 */
using UnityEngine;

public class PlayerLossState : MonoBehaviour {

	protected Animator animator;
	public bool dead;

	public GameObject deathScreen;


	public AudioClip explosionSound;
	private AudioSource source;

	//can die controll
	public bool canDie = true;

	void Start () {
		animator = GetComponent<jumpcontroller>().playerSprite.gameObject.GetComponent<Animator>();
		source = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		if(dead){
			if (!deathScreen.activeInHierarchy){
				deathScreen.SetActive(true);
			}
		}
	}

	void OnCollisionEnter2D(Collision2D coll){
		if(!dead){
			if(coll.gameObject.tag != "Ground"){
				if(coll.gameObject.tag != "Punchable" || tag != "Punching"){
					if(coll.gameObject.tag != "Dashable" || tag != "Dashing"){
						if(canDie){
							int highscore = GameObject.Find("score").transform.Find("Text").GetComponent<scorecounter>().score;
							dead = true;
							source.PlayOneShot(explosionSound);
							GetComponent<jumpcontroller>().canMove = false;
							GetComponent<Rigidbody2D>().isKinematic = true;
							GetComponent<TransformCheck>().currentEffect = "dead";
							animator.SetBool("Dead",true);

							StoreHighscore(highscore);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Keeps the larger of the stored and new score under "highscore"; with nothing stored, the
	/// default 0 lets any positive score be written.
	/// </summary>
	void StoreHighscore(int newHighscore) {
		int oldHighscore = PlayerPrefs.GetInt("highscore", 0);
		if(newHighscore > oldHighscore) {
			PlayerPrefs.SetInt("highscore", newHighscore);
		}
	}
}
