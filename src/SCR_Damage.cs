/*
 * Takes damage from the Player's energy once each time a collider tagged Player enters this
 * trigger; staying inside drains nothing more.
 */
using UnityEngine;

public class SCR_Damage : MonoBehaviour
{
    public float damage;

    GameObject player;
    SCR_Battery scriptBattery;

    private void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        scriptBattery = player.GetComponent<SCR_Battery>();
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            scriptBattery.currentEnergy -= damage;
        }
    }
}
