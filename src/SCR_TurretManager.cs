/*
 * Shows a world-A or world-B turret object depending on the Player's world toggle and whether the
 * player is in this trigger. While the player stays inside in world A, it aims and fires bullets
 * at most every fireRate seconds.
 */
using UnityEngine;

public class SCR_TurretManager : MonoBehaviour
{
    public GameObject turretWorldA;
    public GameObject turretWorldB;
    public GameObject bullet;
    public Transform turret;
    public Transform bulletSpawn;
    public float fireRate;
    public bool playerIn;
    private float nextFire;

    GameObject player;
    SCR_ChangeWorld scriptChangeWorld;
    SCR_TurretBehavior scriptTurretBehavior;
    SCR_Battery scriptBattery;

    private void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        scriptChangeWorld = player.GetComponent<SCR_ChangeWorld>();
        scriptBattery = player.GetComponent<SCR_Battery>();
    }

    private void Update()
    {
        // The world-A turret is shown only with the player inside in world A, and every other
        // state shows world B. In world B playerIn is also cleared, and OnTriggerStay sets it
        // again while the player stays.
        if (scriptChangeWorld.worldToggle == false && playerIn == true)
        {
            turretWorldA.SetActive(true);
            turretWorldB.SetActive(false);
        }
        if (scriptChangeWorld.worldToggle == true || playerIn == false)
        {
            playerIn = false;
            turretWorldA.SetActive(false);
            turretWorldB.SetActive(true);
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            playerIn = true;
            if (scriptChangeWorld.worldToggle == false)
            {
                turret.transform.LookAt(player.transform);

                // With fireRate 0.5, shots come about 0.5 seconds apart while the player stays
                // inside.
                if (Time.time > nextFire)
                {
                    nextFire = Time.time + fireRate;
                    Instantiate(bullet, bulletSpawn.position, bulletSpawn.transform.rotation);
                }
            }
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            playerIn = false;
        }
    }
}
