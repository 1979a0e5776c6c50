using UnityEngine;

public class VerticalScrolling : MonoBehaviour {

	public float speed;
	public float y;

	//transform of player
	public Transform player;

	//active controll
	public bool active = true;
	
	// Use this for initialization
	void Start () {
		
		Time.timeScale = 1;
		y = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(active){
			// Driven by scene time, not player movement; speed 0.5 cycles the texture every two
			// seconds.
			y = Mathf.Repeat (Time.time * speed, 1);
			
			// sharedMaterial changes every renderer sharing this material.
			GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_MainTex", new Vector2(0,y));
		}
		
	}
}
