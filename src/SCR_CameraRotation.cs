/*
 * Orbits this object around the target's vertical axis at 20 degrees per second.
 */
using UnityEngine;

public class SCR_CameraRotation : MonoBehaviour
{
    public GameObject target;
    void Update()
    {
        transform.RotateAround(target.transform.position, -Vector3.up, 20 * Time.deltaTime);
    }
}
