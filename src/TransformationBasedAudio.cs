using UnityEngine;

/// <summary>
/// Plays this AudioSource only while the player's current effect equals Transformation. Any other
/// value, including "dead", disables it each frame.
/// </summary>
public class TransformationBasedAudio : MonoBehaviour {
    public string Transformation; 
    private GameObject player;
    // Use this for initialization
    void Start()
    {
        // The player is looked up by the exact name "player".
        player = GameObject.Find("player");
    }

    // Update is called once per frame
    void Update()
    {
        if (player.GetComponent<TransformCheck>().currentEffect == Transformation)
        {
            gameObject.GetComponent<AudioSource>().enabled = true;
        } else
        {
            gameObject.GetComponent<AudioSource>().enabled = false;
        }
    }
}
