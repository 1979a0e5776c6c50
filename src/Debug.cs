/*
 * Debug controls for the player, active only while debugActive is set. Each physics step it reads
 * keypad keys to change the jumpcontroller speed, toggle PlayerLossState.canDie, set sprite
 * transparency and zoom the camera. The sprite tint then shows the current state.
 */
using UnityEngine;

public class Debug : MonoBehaviour {

    public bool debugActive;

    /// <summary>
    /// Alpha starts at 0, so the sprite is fully transparent as soon as debug mode runs, until
    /// Keypad8 is pressed.
    /// </summary>
    private float alphaVal = 0;
    private float colorVal = 1;

    public GameObject cam;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {

        if (debugActive){
            // GetKey repeats every physics step while held, so speed changes by 1 per step, not
            // once per press.
            if (Input.GetKey(KeyCode.KeypadPlus)) {
                gameObject.GetComponent<jumpcontroller>().moveSpeed += 1;

                print("Player speed: " + gameObject.GetComponent<jumpcontroller>().moveSpeed);
            }


            if (Input.GetKey(KeyCode.KeypadMinus)) {

                gameObject.GetComponent<jumpcontroller>().moveSpeed -= 1;
                print("Player speed: " + gameObject.GetComponent<jumpcontroller>().moveSpeed);
            }

            if (Input.GetKeyDown(KeyCode.KeypadMultiply)) {
                gameObject.GetComponent<PlayerLossState>().canDie = !gameObject.GetComponent<PlayerLossState>().canDie;
            }

            if (Input.GetKeyDown(KeyCode.Keypad7)) {
                alphaVal = 0;
               
            }

            if (Input.GetKeyDown(KeyCode.Keypad8)) {
                alphaVal = 0.6f;
            }

            // A smaller orthographic size zooms in. Equals zooms in and Minus zooms out, 0.1 per
            // step.
            if (Input.GetKey(KeyCode.Equals)) {
                cam.GetComponent<Camera>().orthographicSize -= 0.1f;
            }

            if (Input.GetKey(KeyCode.Minus)) {
                cam.GetComponent<Camera>().orthographicSize += 0.1f;
            }

            if (!gameObject.GetComponent<PlayerLossState>().canDie) {
                colorVal = 0;
            } else {
                colorVal = 1;
            }


            // Vector4 converts to Color as (r, g, b, a). A blue value of 0 tints the sprite yellow
            // when the player cannot die.
            gameObject.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, colorVal, alphaVal);
            
        }
    }
}
