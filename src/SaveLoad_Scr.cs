using UnityEngine;
using System.IO;

/// <summary>
/// The JSON shape written to the save file. JsonUtility stores only public fields of a Serializable
/// class.
/// </summary>
[System.Serializable]
class Tutorial_Manager{

	public bool reward_Taken;
	
	public int loc;
	public string nowHoldingWeapon;
	
	// weapon flags
	public bool ply_has_Handgun;
	public bool ply_has_Shotgun;
	public bool ply_has_Magnum;
	public bool ply_has_Crossbow;
	public bool ply_has_Knife;
	public bool ply_has_Axe;
	public bool ply_has_Machete;
	public bool ply_has_Katana;
	
	// Ammo qty
	public int ply_Handgun_Ammos;
	public int ply_Shotgun_Ammos;
	public int ply_Magnum_Ammos;
	public int ply_Crossbow_Ammos;
	public int ply_Knife_Ammos;
	public int ply_Axe_Ammos;
	public int ply_Machete_Ammos;
	public int ply_Katana_Ammos;
	
	// GOLD
	public int ply_Gold;
	public int DropGoldAmount;
	
	// PLAYER HEALTH
	public int ply_Health;
}

public class SaveLoad_Scr : MonoBehaviour {

	void Start () {
	}

	/// <summary>
	/// Writes only reward flag, location, three ammo counts and health. Other fields stay at their
	/// defaults in the file.
	/// </summary>
	public void Save()
	{
		Tutorial_Manager tutMan = new Tutorial_Manager ();
		
		GameObject Level = GameObject.Find ("LevelManager");
		
		Manager_Scr ms = Level.GetComponent<Manager_Scr>();
		PlayerManager pm = Level.GetComponent<PlayerManager>();
		WeaponManager wm = Level.GetComponent<WeaponManager>();
		ItemsManager im = Level.GetComponent<ItemsManager>();
		
		tutMan.reward_Taken = pm.rewardTaken;
		
		tutMan.loc  = ms.playerIsAt;
		// The held weapon is always written as "Crossbow", whatever the player holds.
		tutMan.nowHoldingWeapon = "Crossbow";
		
		tutMan.ply_Shotgun_Ammos = wm.Shotgun_Ammo;
		tutMan.ply_Magnum_Ammos = wm.Magnum_Ammo;
		tutMan.ply_Crossbow_Ammos = wm.Crossbow_Ammo;
		
		// PLAYER HEALTH
		tutMan.ply_Health = pm.plyHealth;

		// Overwrites the whole file each save. Application.persistentDataPath is the platform's
		// writable app folder.
		File.WriteAllText (Application.persistentDataPath + "/Garbage.prt", JsonUtility.ToJson (tutMan));
	}

	public void Load()
	{
		// With no save file, nothing changes.
		if (File.Exists (Application.persistentDataPath + "/Garbage.prt")) {

			string json = File.ReadAllText(Application.persistentDataPath + "/Garbage.prt");
			
			Tutorial_Manager tutMan = JsonUtility.FromJson<Tutorial_Manager>(json);
			
			
			GameObject Player = GameObject.Find ("Player");
			
			GameObject Level = GameObject.Find ("LevelManager");
			
			Manager_Scr ms = Level.GetComponent<Manager_Scr>();
			PlayerManager pm = Level.GetComponent<PlayerManager>();
			WeaponManager wm = Level.GetComponent<WeaponManager>();
			ItemsManager im = Level.GetComponent<ItemsManager>();
			
			FireBtn_Scr fbs = Player.GetComponent<FireBtn_Scr>();
			
			// Only location and the three ammo counts are applied from the save.
			ms.playerIsAt = tutMan.loc;
			
			// Ammo qty
			wm.Shotgun_Ammo = tutMan.ply_Shotgun_Ammos;
			wm.Magnum_Ammo = tutMan.ply_Magnum_Ammos;
			wm.Crossbow_Ammo = tutMan.ply_Crossbow_Ammos;

		}
	}

}
