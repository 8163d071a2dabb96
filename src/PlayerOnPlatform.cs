/*
 * Casts a short ray downward each frame and parents this object to a hit object carrying
 * SCR_Plateforme, so it rides along. It unparents when the ray hits nothing.
 */
using UnityEngine;

public class PlayerOnPlatform : MonoBehaviour
{
    public float raycastDistance = 0.1f;
    private void Update()
    {
        if (Physics.Raycast(transform.position, -Vector3.up, out RaycastHit hit, raycastDistance))
        {
            if(hit.transform.gameObject.GetComponent<SCR_Plateforme>())
            {
                transform.parent = hit.transform;
            }
        }
        else
        {
            transform.parent = null;
        }
    }
}
