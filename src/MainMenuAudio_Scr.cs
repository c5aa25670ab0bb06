using UnityEngine;

public class MainMenuAudio_Scr : MonoBehaviour
{
   // Audio For Main Menu
   private AudioSource PlayButtonSound;
   private AudioSource ButtonSound;
   private AudioSource PageTurner;


   private void Start()
   {
      // Audio
      AudioSource[] audio = gameObject.GetComponents<AudioSource>();
      // Relies on at least three AudioSources on this object, in this order; fewer throws
      // IndexOutOfRangeException.
      PlayButtonSound = audio[0]; // ref
      ButtonSound = audio[1]; // ref
      PageTurner = audio[2]; // ref

      PlaySound("PageTurner"); // Plays a Page turner austio selection
   }

   // Deposit all button sounds here, set the "audioType" to the appropriate sound
   public void PlaySound(string audioType)
   {
      // An audioType not listed below plays nothing.
      switch(audioType)
      {
        // Main Start Game
        case "PlayButton":
           PlayButtonSound.Play();
        break;
        // Options, Exit, Dev etc
        case "Button":
           ButtonSound.Play();
        break;
        // Plays On Load
        case "PageTurner":
           PageTurner.Play();
        break;
      }
   }

}
