/*
 * Moves any object entering this trigger to destination's position, keeping its rotation.
 */
using UnityEngine;

public class Teleporter : MonoBehaviour
{
    public GameObject destination;
    private void OnTriggerEnter(Collider other)
    {
        other.gameObject.transform.position = destination.transform.position;
    }
}
