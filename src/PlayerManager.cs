/*
 * Tracks the player's health and drives the status panel, hit feedback and death screen. Start
 * sets health and caches the UI texts, plus the FireBtn_Scr and WeaponManager components that
 * Organize_PlayerStatus reads to show health and the held weapon's ammo. Deduct_PlayersHealth
 * lowers health, shows the panel, spawns a fading red health clone and a short-lived pain screen,
 * and at zero hands off to Create_PlayerDied_Btn. Create_PlayerDied_Btn stops zombie movement and
 * clears the effect clones. Effect clones are copies of scene templates, renamed so that later
 * code can find and destroy them by name.
 */
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;
using System.Collections;

public class PlayerManager : MonoBehaviour {

	/// <summary>
	/// Time scale at Start; deltaTime is divided by it for the loot-sun timer and rotation and for
	/// the pain-screen lifetime.
	/// </summary>
	private float t_scale;

	public GameObject playerStatus_Info;
	
	FireBtn_Scr fireBtn_Scr;
	WeaponManager weaponManager;
	
	public bool rewardTaken;
	
	public int plyHealth;
	Text playerHealth_Txt;
	Text playerAmmo_Txt;

	void Start () {

		t_scale = Time.timeScale;

		playerStatus_Info = GameObject.Find ("PlayerStatus_Info");
		
		// GET THE WEAPONS
		fireBtn_Scr = GameObject.Find ("Player").GetComponent<FireBtn_Scr> ();
		weaponManager = GameObject.Find ("LevelManager").GetComponent<WeaponManager> ();
		
		// SET REWARD
		rewardTaken = false;
		
		// GET PLAYER HEALTH
		plyHealth = 3;
		
		// The Doctor key grants +3 health once: it is deleted here, so health starts at 6 this
		// time and at 3 next time unless the key is set again.
		if (PlayerPrefs.HasKey ("Doctor")) {
			plyHealth += 3;
			PlayerPrefs.DeleteKey ("Doctor");
		}
		
		// GET THE UI
		playerHealth_Txt = GameObject.Find ("PlayerHealth").GetComponent<Text> ();
		playerAmmo_Txt = GameObject.Find ("PlayerAmmo").GetComponent<Text> ();
		// ORGANIZES PLAYER STATUS
		Organize_PlayerStatus ();
	}
	
	public void Activate_Deactivate_PlayerStatus_Info(string state){
		
		// Activation refreshes the texts only if the panel was hidden; an already active panel is
		// left as it is.
		if (state == "Activate_Status") {
			
			if(!playerStatus_Info.activeSelf) {
				playerStatus_Info.SetActive(true);
				Organize_PlayerStatus();
			}
		} else if (state == "Deactivate_Status") {
			
			// Runs even when the panel is already hidden. It ends this component's rotate and fade
			// loops before their clones are destroyed below; each Find removes only the first
			// object with that name.
			StopAllCoroutines();

			if(playerStatus_Info.activeSelf) {
				playerStatus_Info.SetActive(false);

				// REMOVE ALL THESE
				if(GameObject.Find ("bfClone") != null) {
					Destroy (GameObject.Find ("bfClone"));
				}
				if(GameObject.Find ("bsClone") != null) {
					Destroy (GameObject.Find ("bsClone"));
				}
				if(GameObject.Find ("healthRedClone") != null) {
					Destroy (GameObject.Find ("healthRedClone"));
				}
			}
		}
	}
	
	
	public void Organize_Loot_AtStart(){
		
		// SET THE TEXT
		GameObject.Find ("LootAmount_Txt").GetComponent<Text>().text = GameObject.FindGameObjectsWithTag ("UnknownItem").Length.ToString();
		
		ShowHideEntrance ("Hide");
	}
	
	
	// ===========
	// LOOT SECTION
	// ===========
	public void CreateLootSun()
	{
		// Does nothing without a LootSun template in the scene. Only the clone gets its Image
		// enabled; the template is left untouched.
		if (GameObject.Find ("LootSun") != null) {
			
			GameObject _lootSun = GameObject.Find ("LootSun");
			GameObject LootSun_Clone = Instantiate (_lootSun);
			
			LootSun_Clone.transform.SetParent (GameObject.Find ("Loot_Status").transform, false);
			LootSun_Clone.transform.position = _lootSun.transform.position;
			LootSun_Clone.GetComponent<Image> ().enabled = true;
			LootSun_Clone.name = "lootSunClone";
			
			// ACTIVATE ROTATION
			StartCoroutine(RotateLootSun(LootSun_Clone));
		}
	}
	
	IEnumerator RotateLootSun(GameObject _lootSun)
	{
		// Each step takes 10 * deltaTime / t_scale off timer and turns the sun 150 * deltaTime /
		// t_scale degrees. The loop therefore lasts about one second at the Start time scale and
		// turns about 150 degrees in all.
		float timer = 10; // Max Time
		
		while (timer > 0) {
			
			timer -= 10 * Time.deltaTime/t_scale;
			
			_lootSun.transform.Rotate(0, 0, 150 * Time.deltaTime/t_scale);
			
			yield return new WaitForSeconds(0.01f * Time.deltaTime);
		}
		Destroy (_lootSun);
	}

	
	
	public void ShowHideEntrance(string entranceState)
	{
		// Acts on the first object tagged Finish_Path, if any; strings other than "Show" and
		// "Hide" do nothing.
		if (GameObject.FindWithTag ("Finish_Path") != null) {
			
			GameObject Entrance_Clone = GameObject.FindWithTag ("Finish_Path");
			
			// SHOW ENTRACE
			if (entranceState == "Show") {
				
				Entrance_Clone.GetComponent<Collider> ().enabled = true;
				Entrance_Clone.GetComponent<MeshRenderer> ().enabled = true;
				
			} else if(entranceState == "Hide") { // HIDE ENTRANCE

				Entrance_Clone.GetComponent<Collider> ().enabled = false;
				Entrance_Clone.GetComponent<MeshRenderer> ().enabled = false;
				
				// HIDDEN POSITION
				Vector3 Ground_Pos = GameObject.FindWithTag ("Ground").transform.position;
				Vector3 Entrance_Pos = Entrance_Clone.transform.position;
				Vector3 Entrance_Hidden = new Vector3 (Entrance_Pos.x, Ground_Pos.y + 0.15f, Entrance_Pos.z);
				Entrance_Clone.transform.position = Entrance_Hidden;
			}
		}
	}
	
	
	// Desc: Updates Player Infos
	public void Organize_PlayerStatus(){

		// Texts update only while the panel is active, but the inventory is reorganized either way
		// through InvManager on this object.
		if (playerStatus_Info.activeSelf) {

			playerHealth_Txt.text = plyHealth.ToString ();

			if (fireBtn_Scr.holdingWeap != string.Empty) {
				playerAmmo_Txt.text = Get_PlayerAmmo (fireBtn_Scr.holdingWeap);
			} else if (fireBtn_Scr.holdingWeap == string.Empty) {
				// "X" means no weapon is held; a held weapon that Get_PlayerAmmo doesn't list
				// shows as an empty string.
				playerAmmo_Txt.text = "X";
			}

		}
		// ORGANIZES THE INV
		GetComponent<InvManager> ().OrganizeInventory ();
	}
	
	string Get_PlayerAmmo(string weap)
	{
		string Ammo = string.Empty;
		
		switch (weap) {
		case "Magnum":
			Ammo = weaponManager.Magnum_Ammo.ToString();
			break;
		case "Shotgun":
			Ammo = weaponManager.Shotgun_Ammo.ToString();
			break;
		case "Crossbow":
			Ammo = weaponManager.Crossbow_Ammo.ToString();
			break;
		}
		return Ammo;
	}
	
	public void Deduct_PlayersHealth()
	{
		// With health at 1, the call drops it to 0, plays the hit effects, then enters the death
		// branch below in the same call. With health at 0 on entry, only the death branch runs.
		if (plyHealth > 0) {
			plyHealth--;
			
			Activate_Deactivate_PlayerStatus_Info("Activate_Status");
			
			Organize_PlayerStatus ();
			
			Create_HealthDeduct ();
			
			GameObject Hit_Screen = Instantiate(GameObject.Find ("PainScreen"));
			Hit_Screen.transform.SetParent(GameObject.Find("Canvas").transform, false);
			Hit_Screen.transform.position = new Vector3 (Screen.width/2, Screen.height/2, 0);
			// Lifetime is 30 frames' worth of time at the current frame rate, for example about
			// 0.5 s at deltaTime 0.0167 and t_scale 1.
			Destroy (Hit_Screen, 30 * Time.deltaTime/t_scale);
			
		}

		if (plyHealth <= 0) {
			GetComponent<Manager_Scr>().GUI_Display_State("Hide");
			Create_PlayerDied_Btn ();		
		}
	}
	
	
	// Purpose: Removes the status effect clones
	public void Remove_StatusEffects()
	{
		// GET ARRAY AND DELETE CLONES
		Manager_Scr man;
		man = GetComponent<Manager_Scr> ();
		
		// Each block runs only if a clone with that name exists. It then destroys every object
		// with the matching tag whose name equals the clone name, so templates sharing the tag
		// stay.
		if (GameObject.Find ("bfClone") != null) {
			GameObject[] List_BF = GameObject.FindGameObjectsWithTag("Bullet_Fly");
			for(int i = 0 ; i < List_BF.Length; i++){
				if(List_BF[i].name == "bfClone")
					Destroy (List_BF[i]);
			}
			man.Array_CleanUp (List_BF);
		}
		
		if (GameObject.Find ("healthRedClone") != null) {
			GameObject[] List_HR = GameObject.FindGameObjectsWithTag("Health_Red");
			for(int i = 0 ; i < List_HR.Length; i++){
				if(List_HR[i].name == "healthRedClone")
					Destroy (List_HR[i]);
			}
			man.Array_CleanUp (List_HR);
		}
		
		if(GameObject.Find ("bsClone") != null){
			GameObject[] List_BS = GameObject.FindGameObjectsWithTag ("Bullet_Sun");
			for(int i = 0 ; i < List_BS.Length; i++){
				if(List_BS[i].name == "bsClone")
					Destroy (List_BS[i]);
			}
			man.Array_CleanUp (List_BS);
		}
		
		
		if (GameObject.Find ("lootSunClone") != null) {
			GameObject[] List_LS = GameObject.FindGameObjectsWithTag ("Loot_Sun");
			for(int i = 0 ; i < List_LS.Length; i++){
				if(List_LS[i].name == "lootSunClone")
					Destroy (List_LS[i]);
			}
			man.Array_CleanUp (List_LS);
		}
		
	}
	
	
	
	// CREATE Player Died button.
	public void Create_PlayerDied_Btn()
	{
		// Create Button
		GameObject PlayerDied_Btn = Instantiate (Resources.Load("1_Gui/PlayerDied_Btn")) as GameObject;
		PlayerDied_Btn.name = "PlayerDied_Btn";
		PlayerDied_Btn.transform.SetParent(GameObject.Find("Canvas").transform, false);
		// Made the last sibling under Canvas so that it draws over the other canvas UI.
		PlayerDied_Btn.transform.SetAsLastSibling ();
		
		// POSITION BUTTON
		PlayerDied_Btn.transform.position = GameObject.Find ("ScreenCenter_Pos").transform.position;
		
		// STOP MOVING ZOMBIES
		Z_Controller zCont = GameObject.Find ("ZController").GetComponent<Z_Controller> ();
		// Stops every coroutine on the zombie controller and cancels the Move_Zomb invoke, so
		// zombies stop moving.
		zCont.StopAllCoroutines ();
		zCont.CancelInvoke ("Move_Zomb");
		
		Remove_StatusEffects ();
	}
	
	
	
	// ========================
	// HEALTH DEDUCTION
	// ========================
	public void Create_HealthDeduct(){

		if (GameObject.Find ("HealthRed") != null) {
			
			GameObject _healthRed = GameObject.Find ("HealthRed");
			GameObject HealthRed_Clone = Instantiate(_healthRed);

			HealthRed_Clone.transform.SetParent (GameObject.Find ("Canvas").transform, false);
			HealthRed_Clone.transform.position = _healthRed.transform.position;
			HealthRed_Clone.transform.rotation = _healthRed.transform.rotation;
			HealthRed_Clone.GetComponent<Image>().enabled = true;
			HealthRed_Clone.name = "healthRedClone";
			
			// ACTIVATE FADEOUT
			StartCoroutine(HealthFade(HealthRed_Clone));
		}
	}
	
	IEnumerator HealthFade(GameObject _hrClone)
	{
		float fadeAmount = 0.01f;
		
		// Colour is forced to red with the new alpha. From full alpha, the 0.01 steps take 100
		// passes before the clone is destroyed.
		while (_hrClone.GetComponent<Image>().color.a > 0) {
			
			// CREATE ALPHA
			float alpha_ = _hrClone.GetComponent<Image>().color.a;
			
			// DEDUCT ALPHA
			alpha_ -= fadeAmount;
			
			// REASSIGN ALPHA TO THE SPRITE
			_hrClone.GetComponent<Image>().color = new Color(1, 0, 0, alpha_);
			
			yield return new WaitForSeconds(0.01f * Time.deltaTime);
		}
		
		Destroy (_hrClone);
	}
	
	
}
