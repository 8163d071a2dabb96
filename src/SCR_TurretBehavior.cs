/*
 * Each call to ShootingPlayer aims turret at the Player and fires a bullet from bulletSpawn, at
 * most once per fireRate seconds.
 */
using UnityEngine;

public class SCR_TurretBehavior : MonoBehaviour
{
    public Transform turret;
    public GameObject bullet; 
    public Transform bulletSpawn;
    public float fireRate;
    private float nextFire;

    GameObject player;
    SCR_Battery scriptBattery;

    private void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        scriptBattery = player.GetComponent<SCR_Battery>();
    }

    public void ShootingPlayer()
    {
        // The Player is looked up again on every call rather than reused from Start.
        player = GameObject.FindGameObjectWithTag("Player");
        turret.transform.LookAt(player.transform);

        if (Time.time > nextFire)
        {
            nextFire = Time.time + fireRate;
            Instantiate(bullet, bulletSpawn.position, bulletSpawn.transform.rotation);
        }
    }
}
