/*
 * Each frame sets one music source to 0.75 volume and mutes the other, following the player's
 * worldToggle: false plays cleanMusic, true plays intenseMusic.
 */
using UnityEngine;

public class SCR_MusicSwitch : MonoBehaviour
{
    GameObject player;
    SCR_ChangeWorld scriptChangeWorld;

    public AudioSource cleanMusic;
    public AudioSource intenseMusic;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        scriptChangeWorld = player.GetComponent<SCR_ChangeWorld>();
    }

    void Update()
    {
        if (scriptChangeWorld.worldToggle == false)
        {
            cleanMusic.volume = 0.75f;
            intenseMusic.volume = 0;
        }
        if (scriptChangeWorld.worldToggle == true)
        {
            cleanMusic.volume = 0;
            intenseMusic.volume = 0.75f;
        }
    }
}
