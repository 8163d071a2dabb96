/*
 * Gives the player 25 energy on the player's first entry into this trigger, then points the
 * player's particle attractor at this object's child particles and stops their emission a second
 * later. Start caches the player's battery and attractor and turns emission on. Leaving the
 * trigger clears the attractor's target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SCR_EnergyGiverPilone : MonoBehaviour
{

    /// <summary>
    /// Set on the first player entry so later entries add no more energy.
    /// </summary>
    bool energyGiven;
    GameObject player;
    SCR_Battery scriptBattery;
    SCR_ParticleAttractor scriptParticleAttractor;

    private ParticleSystem childParticle;

    private void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        scriptParticleAttractor = player.GetComponent<SCR_ParticleAttractor>();
        scriptBattery = player.GetComponent<SCR_Battery>();
        childParticle = gameObject.GetComponentInChildren<ParticleSystem>();
        energyGiven = false;
        childParticle.enableEmission = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && !energyGiven)
        {
            scriptBattery.currentEnergy += 25;
            energyGiven = true;
            scriptParticleAttractor.AffectedParticles = gameObject.GetComponentInChildren<ParticleSystem>();
            StartCoroutine(StopParticles());
            scriptBattery.GreenMarkGo();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        scriptParticleAttractor.AffectedParticles = null;
    }

    IEnumerator StopParticles()
    {
        // Waits in scaled time, so a timeScale of 0 holds the emission on.
        yield return new WaitForSeconds(1);
        GameObject.Find("LightningSpawn").SetActive(false);
        childParticle.enableEmission = false;
    }
}
