/*
 * The first time the player enters this trigger, enables PlayerLook on the camera tagged
 * MainCamera and plays the tutorial clip; audioPlay keeps this to one run.
 */
using UnityEngine;

public class SCR_Tuto_Camera : MonoBehaviour
{

    public AudioSource tutoCamera;

    bool audioPlay;

    GameObject mainCamera;
    PlayerLook scriptPlayerLook;

    void Start()
    {
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        scriptPlayerLook = mainCamera.GetComponent<PlayerLook>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && audioPlay == false)
        {      
            scriptPlayerLook.enabled = true;
            tutoCamera.Play();
            audioPlay = true;
        }
    }
}
