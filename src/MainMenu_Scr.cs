/*
 * Runs the main menu screen. Start resets the time scale and looks up the panels, buttons, centre
 * point and menu audio script by scene name. It then clears two stored keys and, when a
 * Music_Audio object is present, calls its CheckMusic. Most public methods are button handlers:
 * they play a sound through MainMenuAudio_Scr and swap the seven menu buttons for one panel
 * (refresh confirmation, exit confirmation or developer password), and a matching handler swaps
 * them back. The other handlers load a scene, quit the application or wipe stored progress. Start
 * must run before any handler, because the handlers use the references it fills.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu_Scr : MonoBehaviour
{
   /// <summary>
   /// GameObject.Find returns only active objects, so both panels must be active when the scene
   /// loads. Otherwise these stay null, and the show and quit handlers fail when they activate or
   /// move them.
   /// </summary>
   private GameObject refreshFrame;
   private GameObject exitFrame;

   // Main Menu Screen Buttons
   public GameObject start_Btn;
   /// <summary>
   /// Start overwrites whatever the Inspector assigned to these public fields with the result of a
   /// lookup by name.
   /// </summary>
   public GameObject exitGame_Btn;
   public GameObject options_Btn;
   public GameObject refresh_Btn;
   public GameObject updates_Btn;
   public GameObject developer_Btn;
   public GameObject credits_Btn;

   /// <summary>
   /// The position is copied once in Start from ScreenCenterPos, and each panel is moved there when
   /// shown, so later movement of that object is not followed.
   /// </summary>
   private Vector3 screenCenterPos;

   private MainMenuAudio_Scr mainMenuAudio_Scr;


   private void Start()
   {
      // Time.timeScale is global and carries across scene loads, so this restores normal speed if
      // an earlier scene left it at another value, such as 0.
      Time.timeScale = 1;

      refreshFrame = GameObject.Find("RefreshFrame");
      exitFrame = GameObject.Find("ExitFrame");

      start_Btn = GameObject.Find("Start_Btn");
      exitGame_Btn = GameObject.Find("ExitGame_Btn");
      options_Btn = GameObject.Find("Options_Btn");
      refresh_Btn = GameObject.Find("Refresh_Btn");
      updates_Btn = GameObject.Find("Updates_Btn");
      developer_Btn = GameObject.Find("Developer_Btn");
      credits_Btn = GameObject.Find("Credits_Btn");

      screenCenterPos = GameObject.Find("ScreenCenterPos").transform.position;

      // Every sound on this screen goes through this reference, so a MainMenu_Audio object with a
      // MainMenuAudio_Scr must be in the scene.
      mainMenuAudio_Scr = GameObject.Find("MainMenu_Audio").GetComponent<MainMenuAudio_Scr>();

      Check_IfHasSaveFiles();

      // Check if Music Audio Source Exists, If it does proceed to "CheckMusic"
      if(GameObject.Find("Music_Audio") != null)
      {GameObject.Find("Music_Audio").GetComponent<Music_Audio_Scr>().CheckMusic();}
   }




   // Activate / Deactivate a GameobJect
   public void ActivateDeactivate(GameObject gameObj, bool _state)
   {gameObj.SetActive(_state);}

   // Check to see what saves are available
   public void Check_IfHasSaveFiles()
   {
      // Only the Doctor and TestShot keys are removed, on every menu start and again after a
      // refresh, so these two never carry back to the menu; all other keys are kept.
      if(PlayerPrefs.HasKey("Doctor"))
      {PlayerPrefs.DeleteKey("Doctor");}

      if(PlayerPrefs.HasKey("TestShot"))
      {PlayerPrefs.DeleteKey("TestShot");}
      
   }

   // Delete All Data - Could be destructive, there is NEVER a check here..be carefull!!
   private void DeleteAllSaves()
   {

      // Each removal is guarded by File.Exists or HasKey, so missing entries are skipped. Keys not
      // listed here, such as Weather and Music used by the options screen, survive the wipe.
      if(System.IO.File.Exists(Application.persistentDataPath + "/Garbage.prt"))
      {
          System.IO.File.Delete (Application.persistentDataPath + "/Garbage.prt");
      }

      if(PlayerPrefs.HasKey("Doctor"))
      {PlayerPrefs.DeleteKey("Doctor");}

      if(PlayerPrefs.HasKey("Tut"))
      {PlayerPrefs.DeleteKey("Tut");}

      if(PlayerPrefs.HasKey("Version"))
      {PlayerPrefs.DeleteKey("Version");}

      if(PlayerPrefs.HasKey("SkipVid"))
      {PlayerPrefs.DeleteKey("SkipVid");}

      if(PlayerPrefs.HasKey("TestMag"))
      {PlayerPrefs.DeleteKey("TestMag");}

      if(PlayerPrefs.HasKey("TestShot"))
      {PlayerPrefs.DeleteKey("TestShot");}

      if(PlayerPrefs.HasKey("TestGold"))
      {PlayerPrefs.DeleteKey("TestGold");}

      if(PlayerPrefs.HasKey("Man"))
      {PlayerPrefs.DeleteKey("Man");}

   }




   #region Developer_Btn_Pressed
   public void DeveloperPassOpen()
   {
      // The developer button itself is never deactivated here, only hidden in DevButton_State.
      // Keeping it active lets GameObject.Find still locate it there when it has to be shown
      // again.
      developer_Btn.GetComponent<Debug_Btn_Scr>().Show_Hide_DebugButtons("ShowDevPassWord");
      DevButton_State("HideDevBtn");
      ActivateDeactivate(start_Btn, false);
      ActivateDeactivate(exitGame_Btn, false);
      ActivateDeactivate(refresh_Btn, false);
      ActivateDeactivate(updates_Btn, false);
      ActivateDeactivate(options_Btn, false);
      ActivateDeactivate(credits_Btn, false);
   }

   public void DeveloperClose()
   {
      DevButton_State("ShowDevBtn");
      ActivateDeactivate(start_Btn, true);
      ActivateDeactivate(exitGame_Btn, true);
      ActivateDeactivate(refresh_Btn, true);
      ActivateDeactivate(updates_Btn, true);
      ActivateDeactivate(options_Btn, true);
      ActivateDeactivate(credits_Btn, true);
   }



   /// <summary>
   /// Plays the PlayButton sound first, then switches the developer button's clickability, image
   /// and Dev_Text label together. Any string other than the two handled values only plays the
   /// sound.
   /// </summary>
   private void DevButton_State(string devBtnState)
   {
      // With every Button Press Call 
      mainMenuAudio_Scr.PlaySound("PlayButton");

      if(devBtnState == "HideDevBtn")
      {
         GameObject.Find("Developer_Btn").GetComponent<Button>().interactable = false;
         GameObject.Find("Developer_Btn").GetComponent<Image>().enabled = false;
         GameObject.Find("Dev_Text").GetComponent<Text>().enabled = false;
      }
      else if(devBtnState == "ShowDevBtn")
      {
         GameObject.Find("Developer_Btn").GetComponent<Button>().interactable = true;
         GameObject.Find("Developer_Btn").GetComponent<Image>().enabled = true;
         GameObject.Find("Dev_Text").GetComponent<Text>().enabled = true;
      }
   }
   #endregion




   #region Main_Menu_Btn_Pressed
   /// <summary>
   /// Unlike the developer path, this hides the developer button too, along with the refresh panel,
   /// before the scene load replaces this menu.
   /// </summary>
   public void MainMenu_StartButton_Pressed()
   {
      // Hide all Buttons, Laods new Scene "PlayGame"

      ActivateDeactivate(refreshFrame, false);
      ActivateDeactivate(start_Btn, false);
      ActivateDeactivate(exitGame_Btn, false);
      ActivateDeactivate(refresh_Btn, false);
      ActivateDeactivate(updates_Btn, false);
      ActivateDeactivate(developer_Btn, false);
      ActivateDeactivate(options_Btn, false);
      ActivateDeactivate(credits_Btn, false);

      // Start The Game
      LoadStoryScene();
   }

   public void LoadStoryScene()
   {SceneManager.LoadScene("Mission_Scene");}




   /// <summary>
   /// Shows the refresh confirmation panel at the screen centre and hides all seven buttons.
   /// Refresh_Hide cancels, and RefreshTheGame confirms; both restore the buttons.
   /// </summary>
   public void Refresh_Show()
   {
      mainMenuAudio_Scr.PlaySound("Button");

      // Show the Refresh Text
      ActivateDeactivate(refreshFrame, true);
      refreshFrame.transform.position = screenCenterPos;

      // Hide The Menu Buttons, Idial
      ActivateDeactivate(start_Btn, false);
      ActivateDeactivate(exitGame_Btn, false);
      ActivateDeactivate(refresh_Btn, false);
      ActivateDeactivate(updates_Btn, false);
      ActivateDeactivate(developer_Btn, false);
      ActivateDeactivate(options_Btn, false);
      ActivateDeactivate(credits_Btn, false);

   }
   public void Refresh_Hide()
   {
      mainMenuAudio_Scr.PlaySound("Button");

      // Hide the Refresh Text
      ActivateDeactivate(refreshFrame, false);

      // Show The Menu Buttons, Idial
      ActivateDeactivate(start_Btn, true);
      ActivateDeactivate(exitGame_Btn, true);
      ActivateDeactivate(refresh_Btn, true);
      ActivateDeactivate(updates_Btn, true);
      ActivateDeactivate(developer_Btn, true);
      ActivateDeactivate(options_Btn, true);
      ActivateDeactivate(credits_Btn, true);
   }
   /// <summary>
   /// Confirm path of the refresh panel: it wipes stored data with DeleteAllSaves, then restores
   /// the menu the same way as Refresh_Hide, using the PlayButton sound instead of Button.
   /// </summary>
   public void RefreshTheGame()
   {
      mainMenuAudio_Scr.PlaySound("PlayButton");

      DeleteAllSaves();

      // Hide the Refresh Text
      ActivateDeactivate(refreshFrame, false);

      // Show The Menu Buttons, Idial
      ActivateDeactivate(start_Btn, true);
      ActivateDeactivate(exitGame_Btn, true);
      ActivateDeactivate(refresh_Btn, true);
      ActivateDeactivate(updates_Btn, true);
      ActivateDeactivate(developer_Btn, true);
      ActivateDeactivate(options_Btn, true);
      ActivateDeactivate(credits_Btn, true);

      // Runs after DeleteAllSaves, so both keys it removes are already gone at this point.
      Check_IfHasSaveFiles();
   }




   /// <summary>
   /// These three scene loads play no menu sound, unlike the panel handlers.
   /// </summary>
   public void Options_Btn_Pressed()
   {SceneManager.LoadScene("OptionsScene");}

   public void Updates_Btn_Pressed()
   {SceneManager.LoadScene("UpdatesScene");}

   public void Credits_Btn_Pressed()
   {SceneManager.LoadScene("CreditsScene");}



   // Quit Btn Pressed
   public void Quit_Btn_Pressed()
   {
      // Same pattern as Refresh_Show, but with the exit panel. Quit_Btn_CancelPressed restores the
      // buttons, and Quit_Btn_OkayPressed ends the application.
      mainMenuAudio_Scr.PlaySound("Button");
      
      ActivateDeactivate(exitFrame, true);
      exitFrame.transform.position = screenCenterPos;

      ActivateDeactivate(start_Btn, false);
      ActivateDeactivate(exitGame_Btn, false);
      ActivateDeactivate(refresh_Btn, false);
      ActivateDeactivate(updates_Btn, false);
      ActivateDeactivate(developer_Btn, false);
      ActivateDeactivate(options_Btn, false);
      ActivateDeactivate(credits_Btn, false);

   }
   public void Quit_Btn_CancelPressed()
   {
      mainMenuAudio_Scr.PlaySound("Button");

      // Hide the exit request Frame
      ActivateDeactivate(exitFrame, false);

      // Show the Menu Buttons, Idial
      ActivateDeactivate(start_Btn, true);
      ActivateDeactivate(exitGame_Btn, true);
      ActivateDeactivate(refresh_Btn, true);
      ActivateDeactivate(updates_Btn, true);
      ActivateDeactivate(developer_Btn, true);
      ActivateDeactivate(options_Btn, true);
      ActivateDeactivate(credits_Btn, true);
   }
   /// <summary>
   /// Application.Quit has no effect in the Unity editor, only in a built player.
   /// </summary>
   public void Quit_Btn_OkayPressed()
   {Application.Quit();}

   #endregion

}
