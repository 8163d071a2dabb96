/*
 * Moves a bullet forward each frame and removes it after 20 seconds. On entering any trigger it is
 * destroyed, and first takes damage from the Player's energy if the collider is tagged Player.
 */
using UnityEngine;

public class SCR_BulletMover : MonoBehaviour
{
    public float speed;
    public float damage;

    GameObject player;
    SCR_Battery scriptBattery;

    float timer;

    private void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        scriptBattery = player.GetComponent<SCR_Battery>();
    }
    private void Update()
    {
        // speed is distance per frame, not per second, so travel depends on frame rate.
        this.gameObject.transform.Translate(Vector3.forward * speed);

        timer += Time.deltaTime;

        if(timer >= 20)
        {
            Destroy(this.gameObject);
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            scriptBattery.currentEnergy -= damage;
            Destroy(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }

    }

}
