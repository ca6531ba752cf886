/*
 * Plays the assigned AudioSource in every frame in which any key goes down.
 */
using UnityEngine;

public class Audio : MonoBehaviour {

    public AudioSource play;

    private void Update()
    {
        if (Input.anyKeyDown)
        {
            play.Play();
        }
    }

}
