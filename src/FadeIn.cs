/*
 * After waitBeforeFadeIn seconds, raises this sprite's alpha from 0 to 1 over fadeInTime, holding
 * its color black.
 */
using UnityEngine;

public class FadeIn : MonoBehaviour {

	public float waitBeforeFadeIn;
	public float fadeInTime;

	private float fadeInTimeRemaining;

	// Use this for initialization
	void Start () {
		fadeInTimeRemaining = fadeInTime;
	}
	
	// Update is called once per frame
	void Update () {
		if(waitBeforeFadeIn > 0){
			waitBeforeFadeIn -= Time.deltaTime;
		}else if(fadeInTimeRemaining > 0){
			if(GetComponent<SpriteRenderer>().color.a < 1f){
				fadeInTimeRemaining -= Time.deltaTime;
				
				// Example: fadeInTime 2 with 0.5 s remaining gives alpha 0.75.
				float alpha = 1 - fadeInTimeRemaining / fadeInTime;
				GetComponent<SpriteRenderer>().color = new Vector4(0f,0f,0f,alpha);
			}
		}
		
	}
}
