/*
 * Sets the main camera's zoom and tilt each physics step from the player's TransformCheck effect
 * string. The effect named by effectName and "Cocaine" swing orthographicSize between zoomMin +
 * 0.6 and zoomMax. "Meth" jumps the size in one step, "DMT" spins the camera and "Marijuana" rocks
 * it. Any other effect except "dead" restores zoomMax and zero rotation, and each branch also
 * zeroes the "PlayerSprite" rotation.
 */
using UnityEngine;

public class CameraShiftOnEffect : MonoBehaviour {

	public float zoomMin;
	public float zoomMax;
	public float zoomSpeed;
	public float cokeSpeed;
	public string effectName;

	private GameObject cam;
	private GameObject player;
	/// <summary>
	/// Swing direction shared by the effectName and Cocaine branches: false grows the size toward
	/// zoomMax, true shrinks it toward zoomMin + 0.6.
	/// </summary>
	private bool zoomingIn;
	private bool turningLeft;
	/// <summary>
	/// Set while in the DMT branch so the camera rotation is zeroed once on entering DMT, not every
	/// step, letting the spin accumulate.
	/// </summary>
	private bool lastDMT;


	// Use this for initialization
	void Start () {
		cam = GameObject.Find("Main Camera");
		player = GameObject.Find ("player");
		cam.transform.rotation = Quaternion.Euler(0f,0f,0f);
	}
	
	void FixedUpdate () {
		if(player.GetComponent<TransformCheck>().currentEffect == effectName){
			if(lastDMT){
				lastDMT = false;
			}
			GameObject.Find("PlayerSprite").transform.rotation = Quaternion.Euler(0f,0f,0f);
			cam.transform.rotation = Quaternion.Euler(0f,0f,0f);
			// Example: zoomMax 5, zoomSpeed 0.1, size 4.95 grows to 5.05; the next step fails the
			// test, flips zoomingIn, and the second block starts shrinking in that same step.
			if(cam.GetComponent<Camera>().orthographicSize < zoomMax && !zoomingIn){
				cam.GetComponent<Camera>().orthographicSize += zoomSpeed;
			}else if (!zoomingIn){
				zoomingIn = true;
			}
			
			if(cam.GetComponent<Camera>().orthographicSize > zoomMin + 0.6f && zoomingIn){
				cam.GetComponent<Camera>().orthographicSize -= zoomSpeed;
			}else if(zoomingIn){
				zoomingIn = false;
			}
		}else if(player.GetComponent<TransformCheck>().currentEffect == "Meth"){
			if(lastDMT){
				lastDMT = false;
			}
			GameObject.Find("PlayerSprite").transform.rotation = Quaternion.Euler(0f,0f,0f);
			cam.transform.rotation = Quaternion.Euler(0f,0f,0f);
			if(cam.GetComponent<Camera>().orthographicSize < zoomMax){
				// The loop finishes within one step, so the size lands just past the limit instead
				// of animating; with zoomMin below zoomMax, consecutive steps alternate between
				// about zoomMax and about zoomMin.
				while(cam.GetComponent<Camera>().orthographicSize < zoomMax){
					cam.GetComponent<Camera>().orthographicSize += 0.0001f;
				}
			}else if(cam.GetComponent<Camera>().orthographicSize > zoomMin){
				while(cam.GetComponent<Camera>().orthographicSize > zoomMin){
					cam.GetComponent<Camera>().orthographicSize -=0.0001f;
				}
			}
		}else if(player.GetComponent<TransformCheck>().currentEffect == "DMT"){
			if(!lastDMT){
				cam.transform.rotation = Quaternion.Euler(0f,0f,0f);
				lastDMT = true;
			}
			GameObject.Find("PlayerSprite").transform.rotation = Quaternion.Euler(0f,0f,0f);
			// The camera turns one degree per second around z. The size is held just under zoomMax
			// so the fallback branch, which needs a size other than zoomMax, resets it after the
			// effect ends.
			cam.GetComponent<Camera>().orthographicSize = zoomMax - 0.1f;
			cam.transform.Rotate(Vector3.forward * Time.deltaTime);
		}
		else if(player.GetComponent<TransformCheck>().currentEffect == "Cocaine"){
			if(lastDMT){
				lastDMT = false;
			}
			GameObject.Find("PlayerSprite").transform.rotation = Quaternion.Euler(0f,0f,0f);
			cam.transform.rotation = Quaternion.Euler(0f,0f,0f);
			if(cam.GetComponent<Camera>().orthographicSize < zoomMax && !zoomingIn){
				cam.GetComponent<Camera>().orthographicSize += cokeSpeed;
			}else if (!zoomingIn){
				zoomingIn = true;
			}
			
			if(cam.GetComponent<Camera>().orthographicSize > zoomMin + 0.6f && zoomingIn){
				cam.GetComponent<Camera>().orthographicSize -= cokeSpeed;
			}else if(zoomingIn){
				zoomingIn = false;
			}
		}else if(player.GetComponent<TransformCheck>().currentEffect == "Marijuana"){
			if(lastDMT){
				cam.transform.rotation = Quaternion.Euler(0f,0f,0f);
				lastDMT = false;
			}
			GameObject.Find("PlayerSprite").transform.rotation = Quaternion.Euler(0f,0f,0f);
			if(cam.GetComponent<Camera>().orthographicSize != zoomMax - 0.1f){
				cam.GetComponent<Camera>().orthographicSize = zoomMax - 0.1f;
			}
			// rotation.z is a quaternion component, not degrees; 0.04 is about 4.6 degrees of
			// tilt.
			if(cam.transform.rotation.z < 0.04f && !turningLeft){
				cam.transform.Rotate (Vector3.forward * Time.deltaTime * 2f);
			}else if (!turningLeft){
				turningLeft = true;
			}
			
			if(cam.transform.rotation.z > -0.04f && turningLeft){
				cam.transform.Rotate (Vector3.back * Time.deltaTime * 2f);
			}else if(turningLeft){
				turningLeft = false;
			}
		}
		else if(player.GetComponent<TransformCheck>().currentEffect != "dead" && cam.GetComponent<Camera>().orthographicSize != zoomMax){
			if(lastDMT){
				lastDMT = false;
			}
			cam.GetComponent<Camera>().orthographicSize = zoomMax;
			GameObject.Find("PlayerSprite").transform.rotation = Quaternion.Euler(0f,0f,0f);
			cam.transform.rotation = Quaternion.Euler(0f,0f,0f);
		}
	}
}
