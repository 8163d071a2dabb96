/*
 * Destroys this object when a Player-tagged collider inside its trigger is dashing, as reported by
 * SCR_Dash's isDashing flag.
 */
using UnityEngine;

public class SCR_WeakPointDestroy : MonoBehaviour
{
    private SCR_Dash scriptDash;

    private void OnTriggerStay (Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            scriptDash = other.gameObject.GetComponent<SCR_Dash>();

            if(scriptDash.isDashing)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
