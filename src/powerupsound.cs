/*
 * Plays PlayClip and logs a debug line each time an object tagged Player enters this trigger.
 */
using UnityEngine;

public class powerupsound : MonoBehaviour {

    public AudioSource PlayClip;
    
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("trrrrr");
            PlayClip.Play();
        }
    }
}
