/*
 * Sets the battery's damageGo flag to false each physics step while any collider stays in this
 * trigger, and back to true when one leaves.
 */
using UnityEngine;

public class SCR_Start : MonoBehaviour
{
    GameObject player;
    SCR_Battery scriptBattery;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        scriptBattery = player.GetComponent<SCR_Battery>();
    }

    void OnTriggerStay(Collider other)
    {
        scriptBattery.damageGo = false;
    }

    void OnTriggerExit(Collider other)
    {
        scriptBattery.damageGo = true;
    }
}
