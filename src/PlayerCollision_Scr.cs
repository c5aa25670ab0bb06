/*
 * Reacts to the player's trigger volume meeting pickups, roofs and level exits. Pickups are first
 * disabled and destroyed, then ammo, UI or sound is updated through the managers looked up in
 * Start. Roofs are hidden while the player is inside them and shown again by OnTriggerExit. A
 * visible exit trigger either advances and saves the level or ends the game. Start must run before
 * any pickup or exit trigger, since those branches use its cached references.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerCollision_Scr : MonoBehaviour {
	
	private Manager_Scr manager_Scr;
	private WeaponManager weaponManager;
	private ItemsManager itemsManager;
	private PlayerManager playerManager;
	private FireBtn_Scr fireBtn_Scr;
	private PlayerAnim_Scr playerAnim_Scr;
	private AudioEffects_Scr audioEffects_Scr;
	private PlayerInfo playerInfo;
	
	void Start () {
		
		manager_Scr = GameObject.Find("LevelManager").GetComponent<Manager_Scr>();
		weaponManager = GameObject.Find("LevelManager").GetComponent<WeaponManager>();
		itemsManager = GameObject.Find("LevelManager").GetComponent<ItemsManager>();
		playerManager = GameObject.Find("LevelManager").GetComponent<PlayerManager>();
		fireBtn_Scr = GameObject.Find("Player").GetComponent<FireBtn_Scr>();
		playerAnim_Scr = GameObject.Find("Player").GetComponent<PlayerAnim_Scr>();
		audioEffects_Scr = GameObject.Find("Audio_Effects").GetComponent<AudioEffects_Scr>();
		playerInfo = GameObject.Find("PlayerStatus_Btn").GetComponent<PlayerInfo>();
		
	}
	
	void OnTriggerEnter (Collider other) {
		
		// Matched by object name, not tag. The collider goes off before Destroy because Destroy
		// only takes effect at the end of the frame, and a live collider could grant a second
		// bolt.
		if(other.name == "Reusable_CrossArrow") {
			
			other.GetComponent<Collider>().enabled = false;
			Destroy(other.gameObject);
			weaponManager.Crossbow_Ammo++;
			audioEffects_Scr.PlayEffect("ArrowPickUp");
			playerManager.Organize_PlayerStatus();
			
		}
		
		if(other.name == "Tutorial_Loots") {
			
			other.GetComponent<BoxCollider>().enabled = false;
			Destroy(other.gameObject);
			GameObject.Find("LevelManager").GetComponent<Manager_Scr>().GUI_Display_State("Hide");
			manager_Scr.Create_Buttons("Tutorial_Loots");
			audioEffects_Scr.PlayEffect("StartGameSound");
			
		}
		
		if(other.tag == "AmmoDepo") {
			
			// Off before Destroy, as with the bolts above, so a second trigger in this frame grants no
			// more ammo.
			other.GetComponent<Collider>().enabled = false;
			Destroy(other.gameObject);
			
			// Integer Random.Range excludes its upper bound, so a depot gives 5 to 9 magnum
			// rounds, 1 to 4 shotgun shells and always 5 bolts.
			int magnumAmmo = Random.Range(5, 10);
			int shotgunAmmo = Random.Range(1, 5);
			int crossbowAmmo = 5;
			
			weaponManager.Magnum_Ammo += magnumAmmo;
			weaponManager.Shotgun_Ammo += shotgunAmmo;
			weaponManager.Crossbow_Ammo += crossbowAmmo;
			
			playerManager.Organize_PlayerStatus();
			
			audioEffects_Scr.PlayEffect("AmmoPickUp");
			
			playerInfo.Ready_Message("Ammos Refilled", 0);
			
		}
		
		if(other.tag == "Roof") {
			
			int childCount = other.transform.childCount;
			
			// The roof's own renderer is optional, but each child's MeshRenderer is used without a
			// null check.
			if(childCount > 0) {
				
				if(other.GetComponent<MeshRenderer>() != null) {
					other.GetComponent<MeshRenderer>().enabled = false;
				}
				
				for(int i=0; i<childCount; i++) {
					other.transform.GetChild(i).gameObject.transform.GetComponent<MeshRenderer>().enabled = false;
				}
				
			}
			else if(childCount == 0) {
				if(other.GetComponent<MeshRenderer>() != null) {
					other.GetComponent<MeshRenderer>().enabled = false;
				}
			}
			
		}
		
		if(other.tag == "Finish_Path") {
			
				// Only a visible exit counts. Its box collider is switched off next, so the level
				// change runs once.
				if(other.GetComponent<MeshRenderer>().enabled == true) {
					
					// Skipped while playerIsAt is 1 or when no CustomEvent_Manager exists in the
					// scene.
					if(GameObject.Find("CustomEvent_Manager") != null && manager_Scr.playerIsAt != 1) {
					
						GameObject.Find("CustomEvent_Manager").GetComponent<CustomEvents_Scr>().Send_CustomEvent();
					
					}
				
					other.GetComponent<BoxCollider>().enabled = false;
				
					// Levels run up to 72. For example, at 5, playerIsAt becomes 6 before Save()
					// is called and Video_Scene loads. At 72 or more, GameEndScene loads instead.
					// Time.timeScale is reset to 1 first in both paths, so a slowed or paused game
					// does not carry over.
					if(manager_Scr.playerIsAt < 72) {
						
						int level = manager_Scr.playerIsAt + 1;
					
						Time.timeScale = 1;
						playerManager.rewardTaken = false;
						GameObject.Find("LevelManager").GetComponent<Manager_Scr>().playerIsAt = level;
						GameObject.Find("SaveLoad").GetComponent<SaveLoad_Scr>().Save();
						SceneManager.LoadScene("Video_Scene");
					}
					else {
						
						playerManager.rewardTaken = false;
						Time.timeScale = 1;
						SceneManager.LoadScene("GameEndScene");
						
					}
				}
			
		}
		
		if(other.tag == "UnknownItem") {
			
			other.GetComponent<Collider>().enabled = false;
			Destroy(other.gameObject);
			itemsManager.Show_UnknownItem_Btn();
			audioEffects_Scr.PlayEffect("StartGameSound");
			
		}
		
	}
	
	/// <summary>
	/// Sets the fire button's held-weapon string and the animation from the same weapType, keeping
	/// the two in step.
	/// </summary>
	void Change_PlayerAnim_HoldingWeapon(string weapType) {
		
		fireBtn_Scr.holdingWeap = weapType;
		playerAnim_Scr.ChangeAnimation(weapType, 1);
		
	}
	
	/// <summary>
	/// Undoes the hiding done on entry, re-enabling the roof's renderer and every child's.
	/// </summary>
	void OnTriggerExit(Collider other) {
		
		if(other.tag == "Roof") {
			
			int childCount = other.transform.childCount;
			
			if(other.GetComponent<MeshRenderer>() != null) {
				other.GetComponent<MeshRenderer>().enabled = true;
			}
			
			if(childCount > 0) {
				
				for(int i=0; i<childCount; i++) {
					other.transform.GetChild(i).gameObject.transform.GetComponent<MeshRenderer>().enabled = true;
				}
				
			}
			else if(childCount == 0) {
				if(other.GetComponent<MeshRenderer>() != null) {
					other.GetComponent<MeshRenderer>().enabled = true;
				}
			}
			
		}
		
	}
	
}
