/*
 * Keeps the player's energy and shows it as a number, a fill bar and a color. Energy drains by one
 * per second while damageGo is set, and by two more per second when worldToggle is true. At or
 * below a quarter of maxEnergy, Flash pulses a red overlay until energy climbs back. Other scripts
 * subtract from or add to currentEnergy directly. At zero, the game-over screen shows, the cursor
 * is freed and time is frozen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SCR_Battery : MonoBehaviour
{
    public float maxEnergy = 50f;
    public float currentEnergy;
    public Image energyBar;
    public Image lowEnergyBackGround;
    public Image greenMark;

    public Text timer;

    public GameObject gameOverScrene;

    public bool damageGo;
    bool coroutineOff = true;
    bool timerStop;

    float greenFlashTimer;

    SCR_ChangeWorld scriptChangeWorld;
    private void Awake()
    {
        // Play starts three quarters full, 37.5 with the default 50.
        currentEnergy = maxEnergy * 0.75f;
        scriptChangeWorld = gameObject.GetComponent<SCR_ChangeWorld>();
    }

    private void Update()
    {
        timer.text = currentEnergy.ToString("F0");

        if(damageGo == true)
        {
            currentEnergy -= Time.deltaTime;
        }
        energyBar.fillAmount = currentEnergy / maxEnergy;

        if (scriptChangeWorld.worldToggle == true && damageGo == true)
        {
            currentEnergy -= Time.deltaTime * 2;
        }

        if (currentEnergy >= maxEnergy)
        {
            energyBar.color = new Color(0, 1, 0);
        }
        if (currentEnergy <= maxEnergy && currentEnergy >= maxEnergy / 2)
        {
            energyBar.color = new Color(0, 1, 1);
        }
        if (currentEnergy <= maxEnergy / 2 && currentEnergy >= maxEnergy * 0.25f)
        {
            energyBar.color = new Color(1, 1, 0);
        }
        // coroutineOff stops Flash from being started again every frame. Flash clears it, and the
        // next block sets it back once energy reaches a quarter.
        if (currentEnergy <= maxEnergy * 0.25f && coroutineOff == true)
        {
            energyBar.color = new Color(1, 0, 0);
            StartCoroutine(Flash());
        }

        // At or above a quarter, this stops Flash, re-arms it and makes the overlay transparent.
        if (currentEnergy >= maxEnergy * 0.25f)
        {
            StopAllCoroutines();
            coroutineOff = true;
            lowEnergyBackGround.color = new Color(1 ,0 ,0, 0);
        }

        greenFlashTimer += Time.deltaTime;

        // GreenMarkGo turns greenMark green and zeroes this timer, and one second later it is set
        // back to white here.
        if(greenFlashTimer >= 1)
        {
            greenMark.color = new Color(1, 1, 1);
        }

        if(currentEnergy <= 0)
        {
            gameOverScrene.SetActive(true);
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            Time.timeScale = 0;
        }
    }

    private void OnCollisionStay(Collision collision)
    {
        if(collision.gameObject.layer == 9)
        {
            // Touching a layer 9 object drains two per second, on top of Update's drain.
            currentEnergy -= Time.deltaTime * 2;
        }
    }

    public void GreenMarkGo()
    {
        greenFlashTimer = 0;
        greenMark.color = new Color(0, 1, 0);
    }
    IEnumerator Flash()
    {
        coroutineOff = false;
        // Each pass lasts one second, transparent for half and half-opaque for half. i never
        // changes, so the loop runs until StopAllCoroutines in Update ends it.
        for(int i = 0; i < maxEnergy * 0.25f;)
        {
            if(i < maxEnergy * 0.25f)
            {
                lowEnergyBackGround.color = new Color(1, 0, 0, 0);
                yield return new WaitForSeconds(0.5f);
                lowEnergyBackGround.color = new Color(1, 0, 0, 0.5f);
                yield return new WaitForSeconds(0.5f);
            }
        }
    }
}
