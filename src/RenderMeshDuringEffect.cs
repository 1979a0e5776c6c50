/*
 * Shows this MeshRenderer only while the player's current effect matches transformationToDisplay.
 */
using UnityEngine;

public class RenderMeshDuringEffect : MonoBehaviour {

    public string transformationToDisplay;
    private GameObject player;
    // Use this for initialization
    void Start()
    {
        player = GameObject.Find("player");
    }

    // Update is called once per frame
    void Update()
    {
        if (player.GetComponent<TransformCheck>().currentEffect == transformationToDisplay)
        {
            this.GetComponent<MeshRenderer>().enabled = true;
        }
        else if (player.GetComponent<TransformCheck>().currentEffect != "dead") { 
            this.GetComponent<MeshRenderer>().enabled = false;
        }
    }
}
