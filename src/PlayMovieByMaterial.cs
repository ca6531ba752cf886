/*
 * Loads the scene named test as soon as any key goes down.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayMovieByMaterial : MonoBehaviour
{
    private void Update()
    {
        

        if (Input.anyKeyDown)
        {
            SceneManager.LoadScene("test");
        }
    }

}
