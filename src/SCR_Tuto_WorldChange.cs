/*
 * On the player's first entry only, plays changeWorld and sets mursObstacle's volume to 0;
 * audioPlay blocks repeats.
 */
using UnityEngine;

public class SCR_Tuto_WorldChange : MonoBehaviour
{

    public AudioSource changeWorld;
    public AudioSource mursObstacle;

    bool audioPlay;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && audioPlay == false)
        {
            changeWorld.Play();
            mursObstacle.volume = 0;
            audioPlay = true;
        }
    }
}
