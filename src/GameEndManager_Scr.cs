/*
 * Returns to the scene named MainMenu when BackToMainMenu is called, replacing the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameEndManager_Scr : MonoBehaviour
{
    public void BackToMainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
