using UnityEngine;

public class SCR_PauseMenu : MonoBehaviour
{
    public GameObject pauseMenu;
    public GameObject finishScreen;

    private bool isPaused;

    void Start()
    {
        pauseMenu.SetActive(false);
    }

    void Update()
    {
        // Escape does nothing while the finish screen is showing.
        if (Input.GetKeyDown("escape") && finishScreen.activeSelf == false)
		    {
			    isPaused = !isPaused;
		    }
        

		    // After the flip, true freezes time, shows the menu and frees the cursor; otherwise time
		    // resumes at normal speed and the cursor is locked again.
		    if (Input.GetKeyDown("escape") && isPaused == true && finishScreen.activeSelf == false)
		    {
			    pauseMenu.SetActive(true);
			    Time.timeScale = 0;
			    Cursor.lockState = CursorLockMode.None;
			    Cursor.visible = true;
		    }
		    else if (Input.GetKeyDown("escape") && finishScreen.activeSelf == false)
		    {
			    pauseMenu.SetActive(false);
			    Time.timeScale = 1;
			    Cursor.lockState = CursorLockMode.Locked;
			    Cursor.visible = false;
			    isPaused = false;
          }

      }
}
