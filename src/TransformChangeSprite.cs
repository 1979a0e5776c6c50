using UnityEngine;

/// <summary>
/// Swaps this object's sprite, and optionally its y position, to match the player's current effect
/// string. Each effect has its own sprite and y value, read from TransformCheck every frame. "dead"
/// freezes the current look. An effect string with no matching branch also leaves the sprite and
/// position unchanged.
/// </summary>
public class TransformChangeSprite : MonoBehaviour {

	/// <summary>
	/// The sprite and y value are used when the effect is "none". Each later pair serves the effect
	/// string named in its branch.
	/// </summary>
	public Sprite normalSprite;
	public float normalYVal;
	/// <summary>
	/// When false, only the sprite changes and the position is left alone.
	/// </summary>
	public bool affectYVal = true;
	public Sprite absinthSprite;
	public float absinthYVal;
	public Sprite ativanSprite;
	public float ativanYVal;
	public Sprite cocaineSprite;
	public float cocaineYVal;
	public Sprite methSprite;
	public float methYVal;
	public Sprite dmtSprite;
	public float dmtYVal;
	public Sprite mjSprite;
	public float mjYVal;
	public Sprite pcpSprite;
	public float pcpYVal;
	GameObject player;
	// Use this for initialization
	void Start () {
		// The object must be named exactly "player" and carry a TransformCheck, or Update fails.
		player = GameObject.Find ("player");
	}
	
	// Update is called once per frame
	void Update () {

		// While the player is "dead", nothing is changed, so the last effect's look stays.
		if (player.GetComponent<TransformCheck> ().currentEffect != "dead") {
			if (player.GetComponent<TransformCheck> ().currentEffect == "none") {
				// The check compares both the sprite and the y value. If affectYVal is false and y
				// differs from the target, the same sprite is reassigned every frame.
				if (GetComponent<SpriteRenderer> ().sprite != normalSprite || transform.position.y != normalYVal) {
					GetComponent<SpriteRenderer> ().sprite = normalSprite;
					if (affectYVal) {
						// Only y changes here. For example, with the effect "none", x and z stay
						// as they are and y becomes normalYVal.
						transform.position = new Vector3 (transform.position.x, normalYVal, transform.position.z);
					}
				}
			} else if (player.GetComponent<TransformCheck> ().currentEffect == "Absinth") {
				if (GetComponent<SpriteRenderer> ().sprite != absinthSprite || transform.position.y != absinthYVal) {
					GetComponent<SpriteRenderer> ().sprite = absinthSprite;
					if (affectYVal) {
						transform.position = new Vector3 (transform.position.x, absinthYVal, transform.position.z);
					}
				}
			} else if (player.GetComponent<TransformCheck> ().currentEffect == "Ativan") {
				if (GetComponent<SpriteRenderer> ().sprite != ativanSprite || transform.position.y != ativanYVal) {
					GetComponent<SpriteRenderer> ().sprite = ativanSprite;
					if (affectYVal) {
						transform.position = new Vector3 (transform.position.x, ativanYVal, transform.position.z);
					}
				}
			} else if (player.GetComponent<TransformCheck> ().currentEffect == "Cocaine") {
				if (GetComponent<SpriteRenderer> ().sprite != cocaineSprite || transform.position.y != cocaineYVal) {
					GetComponent<SpriteRenderer> ().sprite = cocaineSprite;
					if (affectYVal) {
						transform.position = new Vector3 (transform.position.x, cocaineYVal, transform.position.z);
					}
				}
			} else if (player.GetComponent<TransformCheck> ().currentEffect == "Meth") {
				// For "Meth", the sprite becomes methSprite and y becomes methYVal, if affectYVal
				// allows.
				if (GetComponent<SpriteRenderer> ().sprite != methSprite || transform.position.y != methYVal) {
					GetComponent<SpriteRenderer> ().sprite = methSprite;
					if (affectYVal) {
						transform.position = new Vector3 (transform.position.x, methYVal, transform.position.z);
					}
				}		
			} else if (player.GetComponent<TransformCheck> ().currentEffect == "DMT") {
				if (GetComponent<SpriteRenderer> ().sprite != dmtSprite || transform.position.y != dmtYVal) {
					GetComponent<SpriteRenderer> ().sprite = dmtSprite;
					if (affectYVal) {
						transform.position = new Vector3 (transform.position.x, dmtYVal, transform.position.z);
					}
				}		
			} else if (player.GetComponent<TransformCheck> ().currentEffect == "Marijuana") {
				if (GetComponent<SpriteRenderer> ().sprite != mjSprite || transform.position.y != mjYVal) {
					GetComponent<SpriteRenderer> ().sprite = mjSprite;
					if (affectYVal) {
						transform.position = new Vector3 (transform.position.x, mjYVal, transform.position.z);
					}
				}
			} else if (player.GetComponent<TransformCheck> ().currentEffect == "PCP") {
				// Matching is exact and case-sensitive, so "pcp" would fall through every branch.
				if (GetComponent<SpriteRenderer> ().sprite != pcpSprite || transform.position.y != pcpYVal) {
					GetComponent<SpriteRenderer> ().sprite = pcpSprite;
					if (affectYVal) {
						transform.position = new Vector3 (transform.position.x, pcpYVal, transform.position.z);
					}
				}
			}


		}
	}
}
