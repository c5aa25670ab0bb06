/*
 * Handles the start button: plays the start sound, starts zombie movement and the player's
 * joysticks, then destroys the object named Start_Btn.
 */
using UnityEngine;

using UnityEngine.UI;

public class StartBtn_Scr : MonoBehaviour {
	
	public void StartGame_Pressed () {
		
		// START AUDIO
		GameObject.Find ("Audio_Effects").GetComponent<AudioEffects_Scr>().PlayEffect("StartGameSound");
		
		// ACTIVATE MVOING ZOMBIES
		GameObject.Find ("ZController").GetComponent<Z_Controller> ().StartMoving_Zombies();
		
		// ACTIVATE JOYSTICKS
		GameObject.Find ("Player").GetComponent<PlayerJoystick_Script> ().Activate_Joysticks ();
		
		// DeSTRY THIS 
		Destroy (GameObject.Find ("Start_Btn"));
	}
}
