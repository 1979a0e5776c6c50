/*
 * Shows the stored high score zero-padded to seven digits, first raising it to DefaultHighScore if
 * that is larger; 420 shows as 0000420.
 */
using UnityEngine;

public class WriteHighScore : MonoBehaviour {

	public int DefaultHighScore;

	// Use this for initialization
	void Start () {
		int highScore = PlayerPrefs.GetInt("highscore", 0);
		if(DefaultHighScore > highScore) {
			PlayerPrefs.SetInt ("highscore", DefaultHighScore);
			highScore = DefaultHighScore;
		}
		GetComponent<UnityEngine.UI.Text>().text = highScore.ToString("D7");
	}
}
