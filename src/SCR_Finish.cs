using UnityEngine.UI;
using UnityEngine;

public class SCR_Finish : MonoBehaviour
{
    GameObject player;
    SCR_Battery scriptBattery;
    public GameObject finishScreen;
    public Text energieAmasseeText;
    
    
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        scriptBattery = player.GetComponent<SCR_Battery>();
    }

     void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            finishScreen.SetActive(true);
            // Shows the energy with no decimals, for example 62.7 becomes "63".
            energieAmasseeText.text = scriptBattery.currentEnergy.ToString("F0");
            // Frees the cursor so the finish screen can be used, as the game-over screen does.
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            // A timeScale of 0 freezes physics and scaled time while the finish screen is up.
            Time.timeScale = 0;
        }
    }

}
