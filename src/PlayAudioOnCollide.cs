/*
 * Turns on the attached AudioSource when a 2D collision first occurs.
 */
using UnityEngine;

public class PlayAudioOnCollide : MonoBehaviour
{
    
    // Use this for initialization
    void Start()
    {
        
    }

    void OnCollisionEnter2D()
    {
        gameObject.GetComponent<AudioSource>().enabled = true;
    }
}
