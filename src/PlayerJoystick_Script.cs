using UnityEngine;

/// <summary>
/// Reads two on-screen sticks, a move stick and an aim/rotate stick, and turns them into player
/// movement and facing. Handle positions are in viewport units (0 to 1), since touch pixels are
/// divided by the screen size.
/// </summary>
public class PlayerJoystick_Script : MonoBehaviour {
	
	private float t_Scale;
	private CameraControl_Script cam_Script;
	private FireBtn_Scr fireBtn_Scr;
	
	private GameObject moveFrame, moveHandle;
	private Vector2 moveHandleOriginalPosition;
	public bool isMoving;
	
	private GameObject rotateFrame, rotateHandle;
	private Vector2 rotateHandleOriginalPosition;
	public bool isRotating;
	
	public Vector3 playerPosition;
	public Quaternion playerRotation;
	
	private float screenHeight, screenWidth;
	public int ScreenTouchCount;
	public float minMoveSpeed, maxMoveSpeed;
	public float playerMoveSpeed;
	public float rotateSpeed;
	int move_TouchPos, rot_TouchPos;
	Vector3 HidePos;
	
	private AudioEffects_Scr audioEffects_Scr;
	private PlayerInfo playerInfo;
	
	private WeaponManager weaponManager;
	
	void Start () {
		
		// The time scale is captured once here, and movement later divides by it so walking speed
		// does not follow later scale changes. Start must not run while the scale is 0, or the
		// divisor is 0.
		t_Scale = Time.timeScale;
		
		cam_Script = GameObject.Find("MainCamera").GetComponent<CameraControl_Script>();
		
		fireBtn_Scr = GetComponent<FireBtn_Scr>();
		
		/* Get the Game Objects */
		moveFrame = GameObject.Find("MoveFrame");
		moveHandle = GameObject.Find("MoveHandle");
		moveHandleOriginalPosition = moveFrame.transform.position;
		
		isMoving = false;
		
		rotateFrame = GameObject.Find("RotateFrame");
		rotateHandle = GameObject.Find("RotateHandle");
		rotateHandleOriginalPosition = rotateFrame.transform.position;
		
		isRotating = false;
		
		playerPosition = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		playerRotation = Quaternion.identity;
		
		screenHeight = Screen.height;
		screenWidth = Screen.width;
		ScreenTouchCount = 0;
		
		minMoveSpeed = 4.5f;
		maxMoveSpeed = 11f;
		playerMoveSpeed = minMoveSpeed;
		rotateSpeed = 10;
		
		move_TouchPos = 0;
		rot_TouchPos = 0;
		
		HidePos = GameObject.Find("Hide_Pos").transform.position;
		audioEffects_Scr = GameObject.Find("Audio_Effects").GetComponent<AudioEffects_Scr>();
		playerInfo = GameObject.Find("PlayerStatus_Btn").GetComponent<PlayerInfo>();
		weaponManager = GameObject.Find("LevelManager").GetComponent<WeaponManager>();
		// The sticks begin hidden and parked at Hide_Pos. The original frame positions must be
		// read before this call moves them.
		Deactivate_Joysticks();
		
	}
	
	void Update () {
		
		/* Touch checks */
		if(Input.touches.Length == 0) {
			
			if(isMoving || isRotating) {
				ResetMoving();
				ResetRotating();
			}
			
		}
		else if(Input.touches.Length > 0) {
			
			// Each touch is hit-tested against both handles, and the index of the touch on each
			// stick is stored, so one finger can move while another aims.
			for(int i=0; i<Input.touchCount; i++) {
				
				/* The "isMoving" check. */
				/* As soon as there is a touch within the trigger area of the moveHandle, we pass the bool to true */
				/* NOTE: The multi-touch functionality is hinged on this, right here. PLEASE, DO NOT TOUCH IT, or else the multi-touch WON'T WORK! */
				if (moveHandle.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position)) {
					if (Input.GetTouch(i).phase == TouchPhase.Began || Input.GetTouch(i).phase == TouchPhase.Moved || Input.GetTouch(i).phase == TouchPhase.Stationary) {
						isMoving = true;
						move_TouchPos = i;
						
						if(cam_Script.camButtons.activeSelf)
						{
						
							cam_Script.Activate_Deactivate_CamButtons();
							audioEffects_Scr.PlayEffect("PickUp");
							
						}
					}
					if (Input.GetTouch(i).phase == TouchPhase.Ended) {
						ResetMoving();
					}
				}

				/* The "isRotating" check */
				/* As soon as there is a touch within the trigger area of the rotateHandle, we pass the bool to true */
				/* NOTE: The multi-touch functionality is hinged on this, right here. PLEASE, DO NOT TOUCH IT, or else the multi-touch WON'T WORK! */
				if (rotateHandle.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position)) {
				
					if (Input.GetTouch(i).phase == TouchPhase.Began || Input.GetTouch(i).phase == TouchPhase.Moved || Input.GetTouch(i).phase == TouchPhase.Stationary) {
					
						if(cam_Script.camButtons.activeSelf)
						{
						
							cam_Script.Activate_Deactivate_CamButtons();
							audioEffects_Scr.PlayEffect("PickUp");
							// The first touch on the aim stick while the camera buttons are open
							// only closes them, and returning skips the rest of this frame's
							// processing.
							return;
			
						}
						else {
						    								
							// Aiming needs a held weapon. Without one, a prompt is shown, but only
							// while no other message text is on screen, so messages are not
							// replaced every frame.
							if(fireBtn_Scr.holdingWeap != string.Empty) {
								
								isRotating = true;
								rot_TouchPos = i;
							
								rotateHandle.transform.position = new Vector3(Input.GetTouch(i).position.x / screenWidth, Input.GetTouch(i).position.y / screenHeight, 0);
								
								// Starting to aim from the Ready state cancels running animation
								// coroutines first, so the fire logic begins from a clean pose.
								if(fireBtn_Scr.fireState == "Ready") {
									
									GetComponent<PlayerAnim_Scr>().StopAllCoroutines();
									GetComponent<PlayerAnim_Scr>().ResetAnimation(fireBtn_Scr.holdingWeap);
									fireBtn_Scr.Rotate_Fire_Pressed();
									
								}

							}
							else if(playerInfo.playerInfo_Txt_Txt.text == string.Empty) {
							
								if(!weaponManager.has_Handgun && !weaponManager.has_Shotgun && !weaponManager.has_Magnum && 
								   					!weaponManager.has_Crossbow && !weaponManager.has_Katana && !weaponManager.has_FireAxe && 
								   					!weaponManager.has_Knife && !weaponManager.has_Machete) {
								
									playerInfo.Ready_Message("Find a Weapon", 0);
								
								}
								
								else {
								
									playerInfo.Ready_Message("Get Weapon from Inventory", 0);
									
								}
							
							}
							
						}

					}
					
				    if (Input.GetTouch(i).phase == TouchPhase.Ended) {
						ResetRotating();
					
						if(fireBtn_Scr.fireState == "Aim") {
							fireBtn_Scr.Rotate_Fire_Released();
						}
					
				    }
					
				}
				
			}
			
			// A stick whose touch is gone without ending on its handle lets go, so its stored index
			// is never read past the touch count.
			if(move_TouchPos >= Input.touchCount) {
				ResetMoving();
			}
			if(rot_TouchPos >= Input.touchCount) {
				ResetRotating();
			}
			
		}
		
		// While the camera buttons are shown, the sticks are read but the player is neither moved
		// nor turned.
		if(cam_Script.camButtons.activeSelf) {
			return;
		}
		
		/* Run if both stick/joysticks are touched */
		if(isMoving == true && isRotating == true) {
			
			MovePlayerAction(true, true, move_TouchPos);
			RotatePlayerAction(true, true, rot_TouchPos);
			
		}
		/* Run if only a move joystick/stick is touched */
		else if(isMoving == true && isRotating == false) {
			
			MovePlayerAction(true, false, move_TouchPos);
			
		}
		/* Run if only a rotate joystick/stick is touched */
		else if(isMoving == false && isRotating == true) {
			
			RotatePlayerAction(false, true, rot_TouchPos);
			
		}
		
	} // End of Update
	
	public void Deactivate_Joysticks() {
		
		/* Deactivate Move Buttons */
		moveFrame.SetActive(false);
		moveHandle.SetActive(false);
		
		moveFrame.transform.position = HidePos;
		moveHandle.transform.position = HidePos;
		
		/* Deactivate Rotate Buttons */
		rotateFrame.SetActive(false);
		rotateHandle.SetActive(false);
		
		rotateFrame.transform.position = HidePos;
		rotateHandle.transform.position = HidePos;
		
		ResetMoving();
		ResetRotating();
	}
	
	public void Activate_Joysticks() {
		
		/* Activate Move Buttons */
		moveFrame.SetActive(true);
		moveHandle.SetActive(true);
		
		moveFrame.transform.position = moveHandleOriginalPosition;
		moveHandle.transform.position = moveHandleOriginalPosition;
		
		/* Activate Rotate Buttons */
		rotateFrame.SetActive(true);
		rotateHandle.SetActive(true);
		
		rotateFrame.transform.position = rotateHandleOriginalPosition;
		rotateHandle.transform.position = rotateHandleOriginalPosition;
		
	}
	
	public void ResetMoving() {
		
		isMoving = false;
		
		// The stored touch index falls back to 0 so a stale index is never used after its touch
		// ends.
		move_TouchPos = 0;
		
		if(moveHandle.transform.position != moveFrame.transform.position) {
			
			moveHandle.transform.position = moveHandleOriginalPosition;
			
		}
		
	}
	
	public void ResetRotating() {
		
		isRotating = false;
		
		rot_TouchPos = 0;
		
		if(rotateHandle.transform.position != rotateFrame.transform.position) {
		
			rotateHandle.transform.position = rotateHandleOriginalPosition;
		
		}
		
	}
	
	void MovePlayerAction(bool isMov, bool isRot, int move_i) {
		
		Vector2 actualTouchPos = moveHandle.transform.position - moveFrame.transform.position;
		// The angle from Atan2(x, y) is measured from the up direction,
		// clockwise. For example, a handle offset of (1, 1) gives pi/4, which is 45 degrees, and
		// the camera yaw is added so the stick is relative to the view.
		float angle = Mathf.Atan2(actualTouchPos.x, actualTouchPos.y);
		
		/* Get TouchPos relative to moveHandle, and then store it for later use */
		if(Input.touches.Length > 0) {
			
			moveHandle.transform.position = new Vector3(Input.GetTouch(move_i).position.x / screenWidth, Input.GetTouch(move_i).position.y / screenHeight, 0);
			
		}
		
		GameObject cam = GameObject.Find("MainCamera");
		Vector3 camAngles = cam.transform.eulerAngles;
		Quaternion playerNewRot = Quaternion.Euler(0, angle * (180 / Mathf.PI) + (camAngles.y), 0);

		/* For "Touch" type movement: "Making player move. Speed is set at the start, with the "playerMoveSpeed" value." */
		/* Only do this if rotating isn't also happening */
		if(isRot == false) {

			// Moves along the player's own forward axis after the earlier facing. The new rotation
			// is applied only after the step.
			transform.Translate(Vector3.forward * playerMoveSpeed * Time.deltaTime / t_Scale);
			transform.rotation = playerNewRot;

		}
		
	}
	
	void RotatePlayerAction(bool isMov, bool isRot, int rot_i) {
		
		// The angle is taken from the handle position of the previous frame, before the handle is
		// moved to the current touch, so the facing lags one frame behind.
		Vector2 actualTouchPos = rotateHandle.transform.position - rotateFrame.transform.position;
		float angle = Mathf.Atan2(actualTouchPos.x, actualTouchPos.y);
		
		/* Get TouchPos relative to rotateHandle, and then store it for later use */
		if(isRot) {
			
			rotateHandle.transform.position = new Vector3(Input.GetTouch(rot_i).position.x / screenWidth, Input.GetTouch(rot_i).position.y / screenHeight, 0);
			
		}

		GameObject cam = GameObject.Find("MainCamera");
		Vector3 camAngles = cam.transform.eulerAngles;
		Quaternion playerNewRot = Quaternion.Euler(0, angle * (180 / Mathf.PI) + (camAngles.y), 0);
		
		/* For "Touch" type rotation: "Rotating the player object" */
		transform.rotation = playerNewRot;
		
	}

}
