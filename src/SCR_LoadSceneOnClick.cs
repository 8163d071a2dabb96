/*
 * Loads the scene with the given build index, for example from a UI button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SCR_LoadSceneOnClick : MonoBehaviour
{
    public void LoadByIndex(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }
}
