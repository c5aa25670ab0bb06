/*
 * Returns from the updates screen to the MainMenu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Updates_Scr : MonoBehaviour {


    public void BackToMainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
