/*
 * Fades this sprite from opaque to clear at fadeSpeed alpha per second, forcing its color to
 * white, then destroys it at zero; at 0.8 that takes 1.25 seconds.
 */
using UnityEngine;

public class DeFlash : MonoBehaviour {

	public float fadeSpeed = 0.8f;
	private float alpha = 1f;
	private int fadeDir = -1;

	void Start () {
	
	}
	
	void Update () {
		Color col = GetComponent<SpriteRenderer>().color;
		if(col.a > 0f){
			alpha += fadeDir * fadeSpeed * Time.deltaTime;
			alpha = Mathf.Clamp01(alpha);
			GetComponent<SpriteRenderer>().color = new Vector4(1f,1f,1f,alpha);
		}else if(GetComponent<SpriteRenderer>().color.a <= 0f){
			Destroy(gameObject);
		}
	}
}
