using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.IO;




/// <summary>
/// Drives level start, pause and unpause through GUI_Display_State, and popup panels; playerIsAt
/// starts at 1 and is handed to the path unlock panel.
/// </summary>
public class Manager_Scr : MonoBehaviour 
{
	//Keeps track of the PlayerIsAt in game to use for blocking/changing Paths
	public int playerIsAt; 
	
	// Loot Status
	private GameObject loot_Status;
	
	// Use this for initialization
	void Start () 
	{
		// Set Time Scale To 1
		Time.timeScale = 1;
		
		// Set PlayerIsAt to Shed (1)
		playerIsAt = 1;
		
		// Held by reference because hidden objects can no longer be found by name once the GUI is
		// hidden.
		loot_Status = GameObject.Find ("Loot_Status");
		
		// Create items loot
		CreateLoot ();
		
		// if there is a saved game data load it
		if (File.Exists (Application.persistentDataPath 
			+ "/Garbage.prt"))
		{
		  LoadGame();
		}
		
		// Call Set up Map
		GetComponent<MapControl_Scr>().SetUpMap ();
		
		
		GameObject player = GameObject.Find ("Player");
		PlayerAnim_Scr playerAnim = player.GetComponent<PlayerAnim_Scr>();
		
		// Reset to the held weapon's animation
		playerAnim.ChangeAnimation (player.GetComponent<FireBtn_Scr>().holdingWeap, 1);
		
		
		Vector3 screenCenter = new Vector3((Screen.width / 2), (Screen.height / 2), 0.0F);
		GameObject startBg = GameObject.Find ("Start_Btn");
		startBg.transform.position = screenCenter;
		
		GameObject startBtn = GameObject.Find ("StartBtn");
		// worldPositionStays is false, so the button takes the parent's space before being
		// centred.
		startBtn.transform.SetParent (startBg.transform, false);
		startBtn.transform.position = screenCenter;
		
		
	} // end Start void
	
	
	// Create loot to collect
	private void CreateLoot ()
	{
		// Create Unknown Items
		// Make Clones
		GameObject itemToClone = GameObject.Find ("UnknownItem");
		
		GameObject[] anchor = GameObject.FindGameObjectsWithTag ("UnknownItemPoint");
		
		foreach (GameObject anc in anchor)
		{
			GameObject itemClone = Instantiate (itemToClone, anc.transform.position, 
				anc.transform.rotation);
			
			// The clones are tagged UnknownItem so Show_UnknownItem_Btn counts them; each anchor
			// is destroyed so it is used only once.
			itemClone.tag = "UnknownItem";
			
			Destroy (anc);
		}
		
		
		GetComponent<PlayerManager> ().Organize_Loot_AtStart ();
		
	} // CreateLoot
	
	/// <summary>
	/// SaveGame
	/// </summary>
	public void SaveGame ()
	{
		GameObject.Find ("SaveLoad").GetComponent<SaveLoad_Scr>().Save ();
		
	} // Save
	
	/// <summary>
	/// Load Game
	/// </summary>
	private void LoadGame ()
	{
		 GameObject.Find ("SaveLoad").GetComponent<SaveLoad_Scr>().Load ();
		
		return;
		
	} // Load
	
	

	// GUI Display State
	public void GUI_Display_State (string state)
	{
		if (state == "Show")
		{
			// Set Time Scale To 1
			Time.timeScale = 1;
			
			// Activate Joysticks
			GameObject.Find ("MainCamera").GetComponent<CameraControl_Script>().Activate_Deactivate_CamMenu();
			// These calls find objects by name, so they need the objects that the Hide branch
			// deactivates to still be reachable.
			GameObject.Find ("Player").GetComponent<PlayerJoystick_Script>().Activate_Joysticks ();
			GameObject.Find ("PlayerStatus_Btn").GetComponent<PlayerInfo>().Hide_PlayerStatus_Btn ("show");
			GetComponent<PlayerManager>().Activate_Deactivate_PlayerStatus_Info ("Activate_Status");
			
			// Show/Hide Loot Status
			loot_Status.SetActive (true);
			
			// The inventory root is turned back on after Hide turned it off; InvManager hides the
			// menu through this same object.
			GetComponent<InvManager>().inv_Menu.SetActive (true);
			
			// Show Conflict_Bar
			if (GameObject.Find ("Conflict_Bar") != null)
			{
				GameObject.Find ("Conflict_Bar").GetComponent<Image>().enabled = true;
			}
		}
		else if (state == "Hide")
		{
			// Pausing comes first, so the GUI teardown below runs with the game frozen.
			Time.timeScale = 0;
			
			// Close Cam menu
			if (GameObject.Find ("MainCamera").GetComponent<CameraControl_Script>().camMenu.activeSelf)
			{
				
				GameObject.Find ("MainCamera").GetComponent<CameraControl_Script>().Activate_Deactivate_CamMenu();
			}
			
			// Stop add to inv coroutine if it exists
			if (GameObject.Find ("AddToInv_Image") != null)
			{
				// Stops PlayerInfo's coroutines before their images are destroyed, so no coroutine
				// touches a destroyed object.
				GameObject.Find ("PlayerStatus_Btn").GetComponent<PlayerInfo>().StopAllCoroutines ();
				
				// Run destroy code for all items, instead of one
				if (GameObject.FindGameObjectsWithTag ("AddToInv").Length > 1)
				{
					// Find all object that were added to inv and delete.
					GameObject[] addInvClones = GameObject.FindGameObjectsWithTag ("AddToInv");
					
					foreach (GameObject addInv in addInvClones)
					{	
						Destroy (addInv.gameObject);	
					}
					// Only clears the local array references; the objects are already queued for
					// destruction.
					Array_CleanUp (addInvClones);
					
				} // if.. more than one AddToInv objs
				else
				{
					Destroy (GameObject.Find ("AddToInv_Image")); // clone of special sign
				}
				
				
			} // if AddToInv_Image
			
			
			// Stop Current Anims on player if any
			GetComponent<PlayerManager>().StopAllCoroutines();
			
			// Remove status effects if any
			GetComponent<PlayerManager>().Remove_StatusEffects ();
			
			
			// Deactivate Joysticks
			GameObject.Find ("Player").GetComponent<PlayerJoystick_Script>().Deactivate_Joysticks ();
			GameObject.Find ("PlayerStatus_Btn").GetComponent<PlayerInfo>().Hide_PlayerStatus_Btn ("hide");
			// Hide player status info
			GetComponent<PlayerManager>().Activate_Deactivate_PlayerStatus_Info ("Deactivate_Status");
			
			// Show/Hide Loot Status
			loot_Status.SetActive (false);
			
			GetComponent<InvManager>().inv_Menu.SetActive (false);
			
			// Hide Conflict_Bar
			if (GameObject.Find ("Conflict_Bar") != null)
			{
				GameObject.Find ("Conflict_Bar").GetComponent<Image>().enabled = false;
			}
		}
		
		return;
		
	} // GUI_Display_State
	
	
	/// <summary>
	/// Create_Buttons
	/// </summary>
	public void Create_Buttons (string btn_type)
	{
		// Every popup pauses the game and hides the main GUI first; closing the popup has to
		// restore it through the Show branch.
		GUI_Display_State ("Hide");
		Time.timeScale = 0;
		
		
		// Create Unknown Items From Prefabs
		if (btn_type == "Handbook_Btn")
		{
			// The name check stops duplicates, so each clone is renamed to the name that is
			// searched for.
			if (GameObject.Find("Handbook") == null)
			{
				GameObject myObj = Instantiate(Resources.Load ("1_Gui/Handbook")) as GameObject;
				myObj.transform.SetParent (GameObject.Find ("Canvas").transform, false);
				myObj.transform.SetAsLastSibling ();
				myObj.transform.position = GameObject.Find ("ScreenCenter_Pos").transform.position;
				myObj.name = "Handbook";
			}
		}
		
		// Button
		if (btn_type == "BackToMainMenu_Btn")
		{
			if (GameObject.Find("BackToMainMenu_Btn") == null)
			{
				GameObject myObj = Instantiate(Resources.Load ("1_Gui/BackToMainMenu_Btn")) as GameObject;
				myObj.transform.SetParent (GameObject.Find ("Canvas").transform, false);
				myObj.transform.SetAsLastSibling ();
				myObj.transform.position = GameObject.Find ("ScreenCenter_Pos").transform.position;
				myObj.name = "BackToMainMenu_Btn";
			}
		}
		
		// Button
		if (btn_type == "PathsUnlocked")
		{
			if (GameObject.Find("pathsUnlockedClone") == null)
			{
				GameObject myObj = Instantiate(Resources.Load ("1_Gui/PathsUnlocked")) as GameObject;
				myObj.transform.SetParent (GameObject.Find ("Canvas").transform, false);
				myObj.transform.SetAsLastSibling ();
				myObj.transform.position = GameObject.Find ("ScreenCenter_Pos").transform.position;
				myObj.name = "pathsUnlockedClone";
				// The panel is set up for the player's current location.
				myObj.GetComponent<PathUnlocked_Scr> ().SetUpPathFrame (playerIsAt);
			}
		}
		
		if (btn_type == "Tutorial_Loots")
		{
			if (GameObject.Find("tutorial_LootsClone") == null)
			{
				GameObject myObj = Instantiate(Resources.Load ("1_Gui/Tutorial_Loots")) as GameObject;
				myObj.transform.SetParent (GameObject.Find ("Canvas").transform, false);
				myObj.transform.SetAsLastSibling ();
				myObj.transform.position = GameObject.Find ("ScreenCenter_Pos").transform.position;
				myObj.name = "tutorial_LootsClone";
			}
		}
		return;
		
	} //Create_Buttons
	
	
	/// <summary>
	/// RestartGame
	/// </summary>
	public void RestartGame ()
	{
		// Set Time Scale To 1
		Time.timeScale = 1;
		
		// The time scale is reset first because the Hide branch may have left it at 0, and the
		// value carries over into the next scene.
		SceneManager.LoadScene("TransitionScene");
		
	} // RestartGame
	
	//
	// PauseMenu_Quit_Btn_Pressed
	//
	public void PauseMenu_Quit_Btn_Pressed ()
	{
		// Quit
		Application.Quit();
		
		return;
		
	} // PauseMenu_Quit_Btn_Pressed
	
	//
	// Handbook_Open
	//
	public void Handbook_Open ()
	{
		// Show the handbook
		Create_Buttons ("Handbook_Btn");
		
		return;
		
	} // Handbook_Open
	
	/// <summary>
	/// Snaps the shot. Take a SnapShot of the game
	/// </summary>
	public void SnapShot_Pressed ()
	{
		// A relative file name is saved where the platform puts screenshots by default.
		ScreenCapture.CaptureScreenshot ("DeadAlone ScreenShot.png");
		
		print ("SnapShot Made");
	}
	
	//
	// BackToMainMenu
	//
	public void BackToMainMenu ()
	{
		// Call Back to Main Menu Warning (show warning)
		Create_Buttons ("BackToMainMenu_Btn");
	}
	
	
	//
	// Array_CleanUp
	//
	public void Array_CleanUp (System.Array _array)
	{
		System.Array.Clear (_array, 0, _array.Length);
		
		return;
		
	} //Array_CleanUp
	
	
} // end class
