/*
 * On start, compares the number stored under the PlayerPrefs key "Version" with the one in code.
 * When the stored number is lower, it shows the update message in the main menu, and in every case
 * it then stores the number from code.
 */
using UnityEngine;

public class VersionChecker_Scr : MonoBehaviour {

	// Use this for initialization
	void Start () {

        Create_NewVersionFile();
        
    }

    void Create_NewVersionFile()
    {

        int nowVersion = 1014;
  
        // With no key, as on a first run, nothing is shown. For example, a stored 1013 is below
        // 1014, so the info appears, while a stored 1014 shows nothing.
        if (PlayerPrefs.HasKey("Version"))
        {  
            if (PlayerPrefs.GetInt("Version") < nowVersion)
            {
                PlayerPrefs.DeleteKey("Version"); // Delete old version file
                ShowUpdateInfo();
            }
        }

        PlayerPrefs.SetInt("Version", nowVersion); // create new version file
    }

    void ShowUpdateInfo()
    {

        // Deactivate all buttons in MainMenu
        MainMenu_Scr menuMng =  GameObject.Find("MainMenu_Manager").GetComponent<MainMenu_Scr>();
        // Turns off the five menu buttons while the message frame sits at the screen center.
        menuMng.ActivateDeactivate(menuMng.start_Btn, false);
        menuMng.ActivateDeactivate(menuMng.exitGame_Btn, false);
        menuMng.ActivateDeactivate(menuMng.refresh_Btn, false);
        menuMng.ActivateDeactivate(menuMng.updates_Btn, false);
        menuMng.ActivateDeactivate(menuMng.developer_Btn, false);

        // Show UpdateInfo frame
        GameObject.Find("VersionMessage_Frame").transform.position
            = GameObject.Find("ScreenCenterPos").transform.position;

    }
}
