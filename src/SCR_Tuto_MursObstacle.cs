/*
 * On the player's first entry only, plays murObstacle and sets cameraAudio's volume to 0;
 * audioPlay blocks repeats.
 */
using UnityEngine;

public class SCR_Tuto_MursObstacle : MonoBehaviour
{

    public AudioSource murObstacle;
    public AudioSource cameraAudio;

    bool audioPlay;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && audioPlay == false)
        {            
            murObstacle.Play();
            cameraAudio.volume = 0;
            audioPlay = true;
        }
    }
}
