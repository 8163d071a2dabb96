/*
 * On the player's first entry, plays the intro clip and starts Move, which waits 18 seconds, plays
 * deplacement, then waits 14 more before enabling the player's PlayerMove.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SCR_Tuto_Intro : MonoBehaviour
{

    public AudioSource intro;
    public AudioSource deplacement;

    bool audioPlay;

    GameObject player;
    PlayerMove scriptPlayerMove;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        scriptPlayerMove = player.GetComponent<PlayerMove>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && audioPlay == false)
        {
            intro.Play();
            audioPlay = true;
            StartCoroutine(Move());
        }
    }

    IEnumerator Move()
    {
        // Both waits use scaled time, so a timeScale of 0 pauses the sequence; PlayerMove comes on
        // 32 seconds after entry.
        yield return new WaitForSeconds(18);
        deplacement.Play();
        yield return new WaitForSeconds(14);
        scriptPlayerMove.enabled = true;
    }
}
