/*
 * Every frame, shows the indestructible wall and hides the destructible one while the player's
 * worldToggle is false, and swaps them when it is true.
 */
using UnityEngine;

public class SCR_WallChangeWorld : MonoBehaviour
{
    public GameObject indestructibleWall;
    public GameObject destructibleWall;

    private GameObject player;
    private SCR_ChangeWorld scriptChangeWorld;

    void Start()
    {
        // Needs an object tagged Player that carries SCR_ChangeWorld.
        player = GameObject.FindGameObjectWithTag("Player");
        scriptChangeWorld = player.GetComponent<SCR_ChangeWorld>();
    }

    void Update()
    {
        if(!scriptChangeWorld.worldToggle)
        {
            indestructibleWall.SetActive(true);

            // destructibleWall is optional; a null or destroyed reference is skipped.
            if(destructibleWall != null)
            {
                destructibleWall.SetActive(false);
            }
        }

        if(scriptChangeWorld.worldToggle)
        {
            indestructibleWall.SetActive(false);

            if(destructibleWall != null)
            {
                destructibleWall.SetActive(true);
            }
        }
    }
}
