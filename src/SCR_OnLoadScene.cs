/*
 * On load, restores normal time and locks and hides the cursor; pressing R reloads the active
 * scene unless the finish screen is showing.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class SCR_OnLoadScene : MonoBehaviour
{
    public GameObject finishScreen;

    private void Awake()
    {
        Time.timeScale = 1;
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }

    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.R) && finishScreen.activeSelf == false)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }
}
