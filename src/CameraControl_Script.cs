using UnityEngine;

public class CameraControl_Script : MonoBehaviour
{
	// Save Time Scale
	float t_Scale;
	
	// Get Player
	GameObject player;
	
	// Distance Between pLayer and Camera
	public Vector3 distanceToPlayer;
	
	// Zoom In Level 10 - 12
	float zoom_In_Max;
	// Zoom Out Level 30 - 33
	float zoom_Out_Max;
	// Zoom Speed
	float zoom_Spd;
	
	// Rotation Speed
	float rotateSpd;
	
	// RotateCam Buttons GameObject
	public GameObject camButtons;
	
	// Cam Menu Buttons
	public GameObject camMenu;
	
	// HidePos
	Vector3 HidePos;
	
	// GameMenu
	GameObject gameMenu;
	// Gears
	GameObject gears;
	
	// AudioEffects
	AudioEffects_Scr audioEffects_Scr;
	
	// Pressed Button
	public string touchBtn;
	

	// Use this for initialization
	void Start () 
	{		
		// Detach camera from its parent
		transform.parent = null;
		
		// Store Time Scale
		t_Scale = Time.timeScale;
		
		player = GameObject.FindGameObjectWithTag ("Player"); // Get Player
		// The offset from camera to player is kept while following and saved again whenever the
		// rotate mode closes.
		distanceToPlayer = (player.transform.position - transform.position); // calc distance to player
		
		// Zoom In/Out settings
		zoom_In_Max = 11;  // 10 - 12
		// Field of view limits in degrees: zooming in stops at 11 and zooming out stops at 33; the
		// starting value is 15.
		zoom_Out_Max = 33; // 30 - 33
		zoom_Spd = 20;
		
		// Rotation Spd
		rotateSpd = 60.5f;
		
		// Cam Buttons Display
		camButtons = GameObject.Find ("CamButtons");
		
		// Cam Menu Buttons Display
		camMenu = GameObject.Find ("CamMenu");
		
		// HidePos
		HidePos = GameObject.Find ("Hide_Pos").transform.position;
		
		// AudioEffects
		audioEffects_Scr = GameObject.Find ("Audio_Effects").GetComponent<AudioEffects_Scr>();
		
		// GameMenu
		gameMenu = GameObject.Find ("GameMenu");
		gears = GameObject.Find ("Gears");
		
		// touchBtn
		touchBtn = string.Empty;
		
		// set Camera to normal game cam
		Activate_Deactivate_CamButtons();
		LookAtPlayer ();
		GetComponent<Camera>().fieldOfView = 15;
	
	} // End Start ()
	
	
	// Update is called once per frame
	void Update () 
	{
		// Zoom level in fieldOfView
		if (touchBtn != string.Empty)
		{
			if (touchBtn == "In")
			{
				if (GetComponent<Camera>().fieldOfView > zoom_In_Max)
				{
					// Unscaled time keeps zoom working while timeScale is 0; dividing by t_Scale
					// (read at Start, usually 1) keeps the speed steady, and a t_Scale of 0 would
					// give infinity.
					GetComponent<Camera>().fieldOfView -= zoom_Spd 
						* Time.unscaledDeltaTime / t_Scale;
						LookAtPlayer ();
						RotateGears ();
				}
			}
			else if (touchBtn == "Out")
			{
				if (GetComponent<Camera>().fieldOfView < zoom_Out_Max)
				{
					GetComponent<Camera>().fieldOfView += zoom_Spd 
						* Time.unscaledDeltaTime / t_Scale;
						LookAtPlayer ();
						RotateGears ();
				}
			}
			else if (touchBtn == "Left")
			{
				// Orbits the player at 60.5 degrees per second of real time; Right uses
				// Vector3.down for the opposite direction.
				transform.RotateAround (player.transform.position, Vector3.up, rotateSpd
					* Time.unscaledDeltaTime / t_Scale);
					LookAtPlayer ();
					RotateGears ();
			}
			else if (touchBtn == "Right")
			{
				transform.RotateAround (player.transform.position, Vector3.down, rotateSpd
					* Time.unscaledDeltaTime / t_Scale);
					LookAtPlayer ();
					RotateGears ();
			}
			PlayRotateAudio ();
		}
	} // end Update ()
	
	/// <summary>
	/// PlaysRotateAudio.
	/// </summary>
	private void PlayRotateAudio ()
	{
		if (!audioEffects_Scr.isPlayingAudio ())
		{
			audioEffects_Scr.PlayEffect ("CameraRotate");
		}
	} // PlayRotateAudio
	
	
	void LateUpdate ()
	{
		// Follow Player (Track), offset present distance between player and Cam
		// only if RotationButtons are close, else camera would defy set Spot
		if (!camButtons.activeSelf)
		{
			// Following is off while the rotate buttons are shown, so manual orbiting is not
			// overwritten each frame.
			transform.position = player.transform.position - distanceToPlayer;
		}
		
	} // end LateUpdate ()
	
	
	// Look At Player
	public void LookAtPlayer ()
	{
		transform.LookAt (player.transform);
	
	} // end LookAtPlayer ()
	
	//
	// Activate_Deactivate_CamMenu()
	//
	public void Activate_Deactivate_CamMenu ()
	{
		// reset cam buttons
		touchBtn = string.Empty;
		
		// Closing the menu also closes the rotate buttons, which restores the time scale and the
		// follow offset.
		if (camMenu.activeSelf)
		{
			// Deactivate camButtons
			if (camButtons.activeSelf)
			{
				Activate_Deactivate_CamButtons ();
			}
			
			// Deactivate cam menu
			camMenu.SetActive (false);
		}
		else
		{
			camMenu.SetActive (true);
		}
		
		return;
		
	} // end Activate_Deactivate_CamMenu
	
	/// <summary>
	/// Activates Cam Button
	/// </summary>
	public void Activate_Deactivate_CamButtons ()
	{
		// reset cam buttons
		touchBtn = string.Empty;
		
		// Deactivate
		if (camButtons.activeSelf)
		{
			// save distance between player camera, so camera won't be reset on
			// on default
			distanceToPlayer = (player.transform.position - transform.position); // calc distance to player
			
			// Diactivate camButtons
			camButtons.SetActive (false);
			
			gameMenu.SetActive (false);
			gears.SetActive (false);
			
			// Set Timescale to normal
			Time.timeScale = 1;
		}
		
		// Activate
		else if (!camButtons.activeSelf)
		{
			// Reset Sprint
			player.GetComponent<PlayerJoystick_Script>().ResetMoving ();
			
			// Reset Rotation vertor2
			player.GetComponent<PlayerJoystick_Script>().ResetRotating ();
			
			gameMenu.SetActive (true);
			gears.SetActive (true);

			// Activate camButtons
			camButtons.SetActive (true);
			
			// Stop Current Anims on player if any
			PlayerManager playerManager =  GameObject.Find ("LevelManager").GetComponent<PlayerManager>();
			playerManager.StopAllCoroutines();
			// Remove status effects if any
			playerManager.Remove_StatusEffects ();
			
			// Set Timescale to freeze
			Time.timeScale = 0;
			
			
		}
		
		
		return;
		
	} // end Activate_Deactivate_CamButtons
	
	/// <summary>
	/// Rotates The Gears
	/// </summary>
	void RotateGears ()
	{
		GameObject gear_big = GameObject.Find ("GearBig");
		GameObject gear_small = GameObject.Find ("GearSmall");
		
		float gearRotationSpd = 500f;
		// 500 degrees per second of real time, in opposite directions, so the gears appear to
		// mesh.
		gear_big.transform.Rotate(0, 0, -gearRotationSpd * Time.unscaledDeltaTime / t_Scale);
		gear_small.transform.Rotate(0, 0, gearRotationSpd * Time.unscaledDeltaTime / t_Scale);
		
	} // RotateGears
} // end Class
