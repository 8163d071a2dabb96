/*
 * Loads the scene that follows the active scene in build index order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SCR_NextLevel : MonoBehaviour
{
    public void LoadNextLevelByIndex(int sceneIndex)
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
