/*
 * When this object touches, or stays overlapping, an object whose tag equals tagCheck, it turns on
 * its ConstantForce2D and turns off its own collider. It then adds bonusPoints to the scorecounter
 * under the "score" object's "Text" child. If the flags are set, it also shows a "Blood" child and
 * enables its AudioSource.
 */
using UnityEngine;

public class ActivateComponentOnCollideWithTag : MonoBehaviour {

	public string tagCheck;
	public int bonusPoints;
	private GameObject score;
	public bool activateBlood;
	public bool activateSound;

	// Use this for initialization
	void Start () {
	
	}

	void OnCollisionEnter2D(Collision2D col){
		if(col.gameObject.tag == tagCheck){
			gameObject.GetComponent<ConstantForce2D>().enabled = true;
			gameObject.GetComponent<Collider2D>().enabled = false;
			GameObject.Find("score").transform.Find("Text").GetComponent<scorecounter>().bonusPoints += bonusPoints;
			// Zeroing after the add means a repeat contact awards nothing; with bonusPoints 50 the
			// first contact adds 50 and later ones add 0.
			bonusPoints = 0;
			if(activateBlood){
				transform.Find("Blood").gameObject.SetActive(true);
			}
			if(activateSound){
				GetComponent<AudioSource>().enabled = true;
			}
		}
	}

	void OnTriggerStay2D(Collider2D col){
		if(col.gameObject.tag == tagCheck){
			gameObject.GetComponent<ConstantForce2D>().enabled = true;
			gameObject.GetComponent<Collider2D>().enabled = false;
			GameObject.Find("score").transform.Find("Text").GetComponent<scorecounter>().bonusPoints += bonusPoints;
			bonusPoints = 0;
			if(activateBlood){
				transform.Find("Blood").gameObject.SetActive(true);
			}
			if(activateSound){
				GetComponent<AudioSource>().enabled = true;
			}
		}
	}
}
