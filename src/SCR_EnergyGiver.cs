/*
 * Adds energyGive to the player's battery the first time the player enters this trigger, then
 * calls GreenMarkGo on the battery.
 */
using UnityEngine;

public class SCR_EnergyGiver : MonoBehaviour
{
    public float energyGive;
        
    private GameObject player;
    private SCR_Battery scriptBattery;

    private bool give;

    void Start()
    {
      player = GameObject.FindGameObjectWithTag("Player");
      scriptBattery = player.GetComponent<SCR_Battery>();
    }

    void OnTriggerEnter(Collider other)
    {
      if(other.gameObject.tag == "Player" && give == false)
      {
        scriptBattery.currentEnergy += energyGive;
        // Latch: later entries give nothing.
        give = true;

        scriptBattery.GreenMarkGo();
      }
    }
}
