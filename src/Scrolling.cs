using UnityEngine;

public class Scrolling : MonoBehaviour {
	
	//speed of scroll
	public float speed;
	//outside vars for the speed of scroll based on effect
	public float absinthSpeed;
	public float ativanSpeed;
	public float cocaineSpeed;
	public float methSpeed;
	public float dmtSpeed;
	public float marijuanaSpeed;
	public float pcpSpeed;

	public float x;
	public float y;

	//y axis offset speeed 0 is top and less than 1 is out of sync with top
	public float yspeed;
	float yTimeCheck;

	//speed measurement
	float playerXPos;

	//transform component
	public Transform player;

	//speed value returned from player game object transform
	float increment;

	//player distance summed for the scroll
	float distanceTravelled;

	//true is active false is not
	public bool active = true;

	// Use this for initialization
	void Start () {

		// Resets timeScale so a scene loaded while paused starts running.
		Time.timeScale = 1;
		// A per-effect speed of zero counts as unset and falls back to speed.
		if(absinthSpeed == 0){
			absinthSpeed = speed;
		}
		if(ativanSpeed == 0){
			ativanSpeed = speed;
		}
		if(cocaineSpeed == 0){
			cocaineSpeed = speed;
		}
		if(methSpeed == 0){
			methSpeed = speed;
		}
		if(dmtSpeed == 0){
			dmtSpeed = speed;
		}
		if(marijuanaSpeed == 0){
			marijuanaSpeed = speed;
		}
		if(pcpSpeed == 0){
			pcpSpeed = speed;
		}
		x = 0;
		distanceTravelled = 0;
		playerXPos = player.transform.position.x;
	}
	
	// Update is called once per frame
	void Update () {
		float actualSpeed;
		//get drug effect and set speed
		if(GameObject.Find("player").GetComponent<TransformCheck>().currentEffect != "none"){
			if(GameObject.Find("player").GetComponent<TransformCheck>().currentEffect == "Absinth"){
				actualSpeed = absinthSpeed;
			}else if(GameObject.Find("player").GetComponent<TransformCheck>().currentEffect == "Ativan"){
				actualSpeed = ativanSpeed;
			}else if(GameObject.Find("player").GetComponent<TransformCheck>().currentEffect == "Cocaine"){
				actualSpeed = cocaineSpeed;
			}else if(GameObject.Find("player").GetComponent<TransformCheck>().currentEffect == "Meth"){
				actualSpeed = methSpeed;
			}else if(GameObject.Find("player").GetComponent<TransformCheck>().currentEffect == "DMT"){
				actualSpeed = dmtSpeed;
			}else if(GameObject.Find("player").GetComponent<TransformCheck>().currentEffect == "Marijuana"){
				actualSpeed = marijuanaSpeed;
			}else if(GameObject.Find("player").GetComponent<TransformCheck>().currentEffect == "PCP"){
				actualSpeed = pcpSpeed;
			}
			else{
				actualSpeed = speed;
			}
		}else{
			actualSpeed = speed;
		}
	
		// Scroll follows player distance, not time: 10 units at speed 0.05 shifts the texture by
		// half its width.
		increment = player.transform.position.x - playerXPos;
		// playerXPos only updates while active, so distance covered while inactive is applied on
		// reactivation.
		if(active){
			//increment x var
			distanceTravelled += increment;
			//material to scroll
			x = Mathf.Repeat (distanceTravelled * actualSpeed, 1);

			//y moving
			yTimeCheck += Time.deltaTime;
			//just pass 4 as a speed for your vertical tiling...
			y = Mathf.Repeat (Mathf.Round(yTimeCheck * yspeed) * 0.25f, 1);

			//set desired material
			GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_MainTex", new Vector2(x,y));
			playerXPos = player.transform.position.x;
		}
	}
}
