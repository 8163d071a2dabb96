using UnityEngine;

/// <summary>
/// Fire2 flips between worlds. Battery drain and the turret managers read worldToggle.
/// </summary>
public class SCR_ChangeWorld : MonoBehaviour
{
    public bool worldToggle;
    /// <summary>
    /// si c'est faux, on se trouve dans la monde de base (world A)
    /// si c'est vrai, on se trouve dans le monde opposé (world B)
    /// </summary>

    private void Start()
    {
        worldToggle = false;
    }
    private void Update()
    {
        if (Input.GetButtonDown("Fire2"))
        {
            if (worldToggle == true)
            {
                worldToggle = false;
            }
            else
            {
                worldToggle = true;
            }
        }
    }
}
