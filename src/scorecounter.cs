using UnityEngine;
using UnityEngine.UI; 

public class scorecounter : MonoBehaviour {
	
	public int score;
	public int bonusPoints;
	private Text text;

	//bonus text object for instantiating
	public GameObject bonusText;

	//player object used to get x position
	public GameObject player;

	public bool bonus;
	public float bonusStart;
	public float bonusAmount;
	public float bonusMod;




	// Use this for initialization
	void Start () {
		text = GetComponent<Text>();
		score = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(bonus){
			// Undo last frame's bonus before adding the new one, so only the current amount is
			// counted.
			bonusPoints -= (int)bonusAmount;
			// With bonusMod 2 and 30 units past bonusStart, the bonus is 60.
			bonusAmount = bonusMod * (player.transform.position.x - bonusStart);
			bonusPoints += (int) bonusAmount;
		}
		score = (int)(player.transform.position.x * 5) + bonusPoints; //score is x position * 5 + bonus point value
		text.text = "Score: " + score;
	}

	/// <summary>
	/// A new call keeps the running bonus in bonusPoints and starts a fresh one from the current x.
	/// </summary>
	public void BonusTime(float bonusModifier){
		bonus = true;
		bonusStart = player.transform.position.x;
		bonusAmount = 0;
		bonusMod = bonusModifier;
	}
}
