/*
 * Quits the running application whenever ExitGame is called.
 */
using UnityEngine;

public class SCR_ExitGame : MonoBehaviour
{
    public void ExitGame()
    {
        Application.Quit();
    }
}
