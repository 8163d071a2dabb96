/*
 * On the player's first entry, enables the player's SCR_Dash, shows dashVisual, sets WorldChange's
 * volume to 0 and plays Dash. audioPlay starts false and, once set, blocks every later entry.
 */
using UnityEngine;

public class SCR_Tuto_Dash : MonoBehaviour
{

    public AudioSource Dash;
    public AudioSource WorldChange;

    public GameObject dashVisual;

    bool audioPlay;

    GameObject player;
    SCR_Dash scriptDash;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        scriptDash = player.GetComponent<SCR_Dash>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player" && audioPlay == false)
        {
            scriptDash.enabled = true;
            dashVisual.SetActive(true);
            WorldChange.volume = 0;
            Dash.Play();
            audioPlay = true;
        }
    }
}
