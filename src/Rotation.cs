/*
 * Spins this object about its up axis at a rate set by the Player's energy: twice speed at or
 * above maxEnergy, speed between a quarter and full, and half speed at or below a quarter. On an
 * exact boundary two branches run in the same frame and their turns add up.
 */
using UnityEngine;

public class Rotation : MonoBehaviour
{
    public float speed = 10;

    GameObject player;
    SCR_Battery scriptBattery;

    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        scriptBattery = player.GetComponent<SCR_Battery>();
    }

    // Update is called once per frame
    void Update()
    {
        if(scriptBattery.currentEnergy >= scriptBattery.maxEnergy)
        {
            transform.Rotate(Vector3.up, speed * 2 * Time.deltaTime);
        }
        if (scriptBattery.currentEnergy <= scriptBattery.maxEnergy && scriptBattery.currentEnergy >= scriptBattery.maxEnergy * 0.25f)
        {
            transform.Rotate(Vector3.up, speed * Time.deltaTime);
        }
        if (scriptBattery.currentEnergy <= scriptBattery.maxEnergy * 0.25f)
        {
            transform.Rotate(Vector3.up, speed * Time.deltaTime / 2);
        }
    }
}
