/*
 * On start, restores normal time and unlocks and shows the cursor.
 */
using UnityEngine;

public class SCR_UnPauseMainMenu : MonoBehaviour
{
    void Start()
    {
        Time.timeScale = 1;
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }
}
