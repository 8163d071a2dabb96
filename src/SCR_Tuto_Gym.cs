/*
 * On the player's first entry only, sets dash's volume to 0 and plays gym; audioPlay blocks
 * repeats.
 */
using UnityEngine;

public class SCR_Tuto_Gym : MonoBehaviour
{

    public AudioSource gym;
    public AudioSource dash;

    bool audioPlay;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && audioPlay == false)
        {
            dash.volume = 0;
            gym.Play();
            audioPlay = true;
        }
    }
}
