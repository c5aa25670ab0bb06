using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows ammo per weapon, colours empty weapons red and moves a marker onto the chosen weapon; it
/// relies on named scene objects found in Start.
/// </summary>
public class InvManager : MonoBehaviour
{
	// Player & Weapon Manager
	private PlayerManager playerManager;
	private WeaponManager weaponManager;
	
	// Inventory Menu
	public GameObject inv_Menu;
	private Vector2 inv_StartPos;
	
	// Position of screen center
	private Vector3 screenCenter;
	
	// Inv Items 
	private GameObject magnum_Btn;
	private GameObject shotgun_Btn;
	private GameObject crossbow_Btn;
	
	// Select Marker & Start Position
	private GameObject inv_Select_Marker;
	private Vector3 invSelectMarker_StartPos;
	
	// Audio Script
	private AudioEffects_Scr audioEffects_Scr;
	
	// PlayerAnim Script
	private PlayerAnim_Scr playerAnim_Scr;
	
	// FireBtn Script
	private FireBtn_Scr fireBtn_Scr;
	

	// Use this for initialization
	void Start ()
	{
		playerManager = GetComponent<PlayerManager>();
		weaponManager = GetComponent<WeaponManager>();
		
		
		// Main Inventory
		inv_Menu = GameObject.Find ("Inv_Menu");
		// Remembered so that hiding can move the menu back to where the scene placed it.
		inv_StartPos = inv_Menu.transform.position;
		
		// Position of screen center
		screenCenter = new Vector2((Screen.width / 2), (Screen.height / 2));
		
		// Inv Items 
		magnum_Btn = GameObject.Find ("Magnum_Btn");
		shotgun_Btn = GameObject.Find ("Shotgun_Btn");
		crossbow_Btn = GameObject.Find ("Crossbow_Btn");
		
		// Select Marker & Start Position
		inv_Select_Marker = GameObject.Find ("Inv_Select_Marker");
		// The marker's starting position is kept for Reset_SelectMarker, but Start then moves the
		// marker over the crossbow button.
		invSelectMarker_StartPos = inv_Select_Marker.transform.position;
		
		audioEffects_Scr = GameObject.Find ("Audio_Effects").GetComponent<AudioEffects_Scr>();
		playerAnim_Scr = GameObject.Find ("Player").GetComponent<PlayerAnim_Scr>();
		fireBtn_Scr = GameObject.Find ("Player").GetComponent<FireBtn_Scr>();
		// Put marker over crossbow button
		inv_Select_Marker.transform.position = crossbow_Btn.transform.position;
	}
	
	// Show Inv menu. Either from the GameMenu Just pressing INV_Btn or Selecting UnknownItem in game 
	public void Inv_Btn_Pressed ()
	{
		// A time scale of 1 means normal play; 0 means another paused screen is open, and only the
		// camera buttons case is handled then.
		if (Time.timeScale == 1)
		{
			if (inv_Menu.activeSelf)
			{	
				audioEffects_Scr.PlayEffect ("PickUp"); 
				GetComponent<Manager_Scr>().GUI_Display_State ("Hide");
				Activate_Deactivate_InvMenu ("Show");
			}
		}
		// else close Cam Buttons and Opens Inv Menu
		else if (Time.timeScale == 0 && GameObject.Find ("CamButtons") != null)
		{	
			// Close Cam menu
			GameObject.Find ("MainCamera").GetComponent<CameraControl_Script>().Activate_Deactivate_CamButtons();
			// Closing the camera buttons sets the time scale back to 1, so the hide step after it
			// pauses the game again.
			audioEffects_Scr.PlayEffect ("PickUp"); 
				GetComponent<Manager_Scr>().GUI_Display_State ("Hide");
				Activate_Deactivate_InvMenu ("Show");
		}
	}
	
	// Close Inventory Menu
	public void Close_Inv ()
	{
		audioEffects_Scr.PlayEffect ("PickUp"); 
		
		// Colours are reset before hiding so that a reopened menu never shows stale red buttons
		// before OrganizeInventory runs.
		Brighten_ResetAll_BtnColor(); // return all to normal color
		Activate_Deactivate_InvMenu ("Hide"); // Close INv
		GetComponent<Manager_Scr>().GUI_Display_State ("Show");
	}
	
	// Activate_Deactivate_InvMenu
	public void Activate_Deactivate_InvMenu (string state)
	{
		
		if (state == "Show")
		{
			inv_Menu.SetActive (true);
			
			// Organize Items in Inventory
			OrganizeInventory ();
			
			
			// The position is compared as a Vector3 against a centre built from integer halves, so
			// an odd width such as 1081 gives 540.
			if (inv_Menu.transform.position != screenCenter)
			{
				inv_Menu.transform.position = screenCenter;
			}
			

		}
		else if (state == "Hide")
		{
			// Only x and y are compared, which matches the Vector2 start position stored in Start.
			Vector2 pos = inv_Menu.transform.position;
	
			if (pos != inv_StartPos)
			{
				inv_Menu.transform.position = inv_StartPos;
			}
			
			inv_Menu.SetActive (false);
			
		}
		
		
	} // Activate_Deactivate_InvMenu 
	
	
	// Organize Inventory
	public void OrganizeInventory ()
	{
		// Change colors
		// Change Button Colors 
		if (weaponManager.Shotgun_Ammo == 0)
		{
			ChangeBtn_Color (shotgun_Btn, "Red");
		}
		else
		{
			ChangeBtn_Color (shotgun_Btn, "White");
		}
		
		if (weaponManager.Magnum_Ammo == 0)
		{
			ChangeBtn_Color (magnum_Btn, "Red");
		}
		else
		{
			ChangeBtn_Color (magnum_Btn, "White");
		}
			

		if (weaponManager.Crossbow_Ammo == 0)
		{
			ChangeBtn_Color (crossbow_Btn, "Red");
		}
		else
		{
			ChangeBtn_Color (crossbow_Btn, "White");
		}
		
		InvAmount (shotgun_Btn.transform, weaponManager.Shotgun_Ammo.ToString());
		InvAmount (magnum_Btn.transform, weaponManager.Magnum_Ammo.ToString());
		InvAmount (crossbow_Btn.transform, weaponManager.Crossbow_Ammo.ToString());
		
		
		return;
		
	} // Organize Inventory
	
	// Change Text for the Amount to Text (2 or 200 etc.)
	void InvAmount (Transform _item, string _amount)
	{
		// Expects the first child of each button to carry the Text that shows the amount.
		_item.GetChild (0).gameObject.transform.GetComponent<Text>().text = _amount;
		
		return;
		
	} // InvAmount
	
	
	void ChangeBtn_Color (GameObject _btn, string _state)
	{
		if (_state == "Red")
		{
			_btn.GetComponent<Image>().color = Color.red;
			
		}
		else if (_state == "White")
		{
			_btn.GetComponent<Image>().color = Color.white;
		}
		
		return;
		
	} // ChangeBtn_Color
	
	void Brighten_ResetAll_BtnColor ()
	{
		Color btn_Color = Color.white;
		magnum_Btn.GetComponent<Image>().color = btn_Color;
		shotgun_Btn.GetComponent<Image>().color = btn_Color;
		crossbow_Btn.GetComponent<Image>().color = btn_Color;
		
		return;
		
	} //  Brighten_ResetAll_BtnColor
	
	public void Magnum_Btn_Pressed ()
	{
		
		// Only a single touch counts, so a press made during a multi-touch gesture is ignored.
		if (Input.touchCount == 1)
		{
			Show_SelectedItem (magnum_Btn.transform, "Magnum"); // Btn Pressed, Gun
			playerManager.Organize_PlayerStatus();
		}
		
		return;
		
	}
	
	public void Shotgun_Btn_Pressed ()
	{
		
		if (Input.touchCount == 1)
		{
			Show_SelectedItem (shotgun_Btn.transform, "Shotgun");
			playerManager.Organize_PlayerStatus();
		}

		return;
		
	} 
	
	public void Crossbow_Btn_Pressed ()
	{
		
		if (Input.touchCount == 1)
		{
			Show_SelectedItem (crossbow_Btn.transform, "Crossbow");
			playerManager.Organize_PlayerStatus();
		}
		
		return;
		
	} 
	
	/// <summary>
	/// Show_SelectedItem.
	/// </summary>
	/// <param name="btn">Clicked Button</param>
	/// <param name="_weap">GunType</param>
	private void Show_SelectedItem (Transform btn, string _weap)
	{
		audioEffects_Scr.PlayEffect ("PickUp");
		
		// Move marker to selected item
		inv_Select_Marker.transform.position = btn.position;
		
		// FireBtn_Scr reads this string, so the names passed in must match what it and
		// ChangeAnimation expect.
		fireBtn_Scr.holdingWeap = _weap;
		
		playerAnim_Scr.ChangeAnimation (_weap, 1);
		
		return;
		
	} //Show_SelectedItem
	
	
	/// <summary>
	/// Reset Select Marker to its start position
	/// </summary>
	void Reset_SelectMarker ()
	{
		inv_Select_Marker.transform.position = invSelectMarker_StartPos;
		
		return;
		
	} // Reset_SelectMarker
	
} // end class
