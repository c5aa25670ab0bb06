/*
 * Shows and changes two stored settings on the options screen. Start places each marker on the
 * button that matches the stored value. Each switch handler writes to PlayerPrefs, moves its
 * marker again and plays a sound through MainMenuAudio_Scr, so a MainMenu_Audio object must exist
 * in this scene. Weather uses only whether its key exists as its state, while music stores the
 * text "On" or "Off".
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Options_Scr : MonoBehaviour
{
   // Correction Marker, Broke Out Weather Effects
   private GameObject weatherEffects_Marker;
   private GameObject music_Marker;


   void Start()
   {
      // GameObject.Find only returns active objects, so both markers must be active at load or the
      // Move methods fail.
      weatherEffects_Marker = GameObject.Find("WeatherEffects_Marker");
      music_Marker = GameObject.Find("Music_Marker");

      // Correct the Markers / Switches
      MoveWeatherMarker();
      MoveMusicMarker();
      
   }


   #region Weather Effects
   // Weather Effects
   public void WeatherEffect_SwitchPressed(string _btn)
   {
      // Off - Effects Disabled = True
      if(_btn == "On")
      {PlayerPrefs.SetString("Weather", string.Empty);}
      // On - Effects Disabled = False
      else if(_btn == "Off")
      {
         // Turning weather off means removing the key entirely, because MoveWeatherMarker checks
         // only whether the key is present.
         if(PlayerPrefs.HasKey("Weather"))
         {PlayerPrefs.DeleteKey("Weather");}
      }

      MoveWeatherMarker();
  
      // Play the Sound 
      GameObject.Find("MainMenu_Audio").GetComponent<MainMenuAudio_Scr>().PlaySound("PlayButton");
   }
   private void MoveWeatherMarker()
   {
      string whereTo = string.Empty;
      // Only the key's presence matters here: present puts the marker on the On button, absent
      // puts it on the Off button.
      if(PlayerPrefs.HasKey("Weather"))
      {whereTo = "WeatherEffects_On_Btn";}
      else if(!PlayerPrefs.HasKey("Weather"))
      {whereTo = "WeatherEffects_Off_Btn";}
      
      weatherEffects_Marker.transform.position = GameObject.Find(whereTo).transform.position;
      
   }
   #endregion Weather Effects     




   #region Music
   // Music
   public void MusicButton_SwitchPressed(string _btn)
   {
      // On - PlayerPrefs
      if(_btn == "On")
      {PlayerPrefs.SetString("Music", "On");}
      // Off - PlayerPrefs
      else if(_btn == "Off")
      {PlayerPrefs.SetString("Music", "Off");}

      MoveMusicMarker();

      // Play the Sound 
      GameObject.Find("MainMenu_Audio").GetComponent<MainMenuAudio_Scr>().PlaySound("PlayButton");
   }
   private void MoveMusicMarker()
   {
      string whereTo = string.Empty;

      // No choice saved means music on, as Music_Audio_Scr takes it
      if(!PlayerPrefs.HasKey("Music"))
      {PlayerPrefs.SetString("Music", "On");}

      if(PlayerPrefs.HasKey("Music"))
      {
         // Besides placing the marker, each branch calls Music_OnOff. Opening this screen
         // therefore also starts or stops the music according to the stored value, not only
         // pressing a switch.
         if(PlayerPrefs.GetString("Music") == "On")
         {
            whereTo = "Music_On_Btn";
            Music_OnOff("On");
         }
         else if(PlayerPrefs.GetString("Music") == "Off")
         {
            whereTo = "Music_Off_Btn";
            Music_OnOff("Off");
         }
      }

      music_Marker.transform.position = GameObject.Find(whereTo).transform.position;
   }

   private void Music_OnOff(string _state)
   {
      // Check if Music Exists
      if(GameObject.Find("Music_Audio") != null)
      {
         // Nothing happens when no Music_Audio object exists. Otherwise "On" calls MusicPlay with
         // 0 and "Off" calls Music_Stop.
         Music_Audio_Scr musicContoller = GameObject.Find("Music_Audio").GetComponent<Music_Audio_Scr>();

         // Play Music
         if(_state == "On")
         {musicContoller.MusicPlay(0);}

         // Off Music
         if(_state == "Off")
         {musicContoller.Music_Stop();}
      }
      
   }
   #endregion Music



   #region GoTO
   /// <summary>
   /// Settings need no separate save step, because each switch press has already written them to
   /// PlayerPrefs.
   /// </summary>
   public void GoTo_MainMenu()
   {SceneManager.LoadScene("MainMenu");}
   #endregion GoTO
}
