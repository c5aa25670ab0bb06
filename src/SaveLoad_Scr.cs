using UnityEngine;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// The shape written to the save file with BinaryFormatter, which needs a Serializable class.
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

	// What the trade screen reads and sets; filled from the save file in Awake.
	public int plyCoins;
	public int plyHealth;
	public float plyHunger;
	public int Handgun_Ammo;
	public int Shotgun_Ammo;
	public int Magnum_Ammo;
	public int Katana_Ammo;
	public int Machete_Ammo;
	public int FireAxe_Ammo;
	public int videoCounter;

	// Awake runs before every Start, so TradeScene_Scr finds the saved values in place.
	void Awake () {
		Tutorial_Manager tutMan = ReadSaveFile ();
		if (tutMan != null) {
			plyCoins = tutMan.ply_Gold;
			plyHealth = tutMan.ply_Health;
			Handgun_Ammo = tutMan.ply_Handgun_Ammos;
			Shotgun_Ammo = tutMan.ply_Shotgun_Ammos;
			Magnum_Ammo = tutMan.ply_Magnum_Ammos;
			Katana_Ammo = tutMan.ply_Katana_Ammos;
			Machete_Ammo = tutMan.ply_Machete_Ammos;
			FireAxe_Ammo = tutMan.ply_Axe_Ammos;
		}
	}

	void Start () {
	}

	// Null when there is no save file or it can't be read; the file is closed either way.
	Tutorial_Manager ReadSaveFile ()
	{
		if (!File.Exists (Application.persistentDataPath + "/Garbage.prt")) {
			return null;
		}
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = File.Open (Application.persistentDataPath + "/Garbage.prt", FileMode.Open);
		try {
			return (Tutorial_Manager)bf.Deserialize (file);
		} catch (SerializationException) {
			return null;
		} finally {
			file.Close ();
		}
	}

	void WriteSaveFile (Tutorial_Manager tutMan)
	{
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = File.Create (Application.persistentDataPath + "/Garbage.prt");
		bf.Serialize (file, tutMan);
		file.Close ();
	}

	/// <summary>
	/// In a level, writes only reward flag, location, three ammo counts and health. Other fields stay
	/// at their defaults in the file.
	/// </summary>
	public void Save()
	{
		Tutorial_Manager tutMan = new Tutorial_Manager ();
		
		GameObject Level = GameObject.Find ("LevelManager");
		
		// The trade screen has no LevelManager: the traded values go into the file, the rest is kept.
		if (Level == null) {
			tutMan = ReadSaveFile () ?? tutMan;
			tutMan.ply_Gold = plyCoins;
			tutMan.ply_Health = plyHealth;
			tutMan.ply_Handgun_Ammos = Handgun_Ammo;
			tutMan.ply_Shotgun_Ammos = Shotgun_Ammo;
			tutMan.ply_Magnum_Ammos = Magnum_Ammo;
			tutMan.ply_Katana_Ammos = Katana_Ammo;
			tutMan.ply_Machete_Ammos = Machete_Ammo;
			tutMan.ply_Axe_Ammos = FireAxe_Ammo;
			WriteSaveFile (tutMan);
			return;
		}
		
		Manager_Scr ms = Level.GetComponent<Manager_Scr>();
		PlayerManager pm = Level.GetComponent<PlayerManager>();
		WeaponManager wm = Level.GetComponent<WeaponManager>();
		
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
		WriteSaveFile (tutMan);
	}

	public void Load()
	{
		// With no save file, or one that can't be read, nothing changes.
		Tutorial_Manager tutMan = ReadSaveFile ();
		if (tutMan != null) {

			
			GameObject Level = GameObject.Find ("LevelManager");
			
			Manager_Scr ms = Level.GetComponent<Manager_Scr>();
			WeaponManager wm = Level.GetComponent<WeaponManager>();
			
			// Only location and the three ammo counts are applied from the save.
			ms.playerIsAt = tutMan.loc;
			
			// Ammo qty
			wm.Shotgun_Ammo = tutMan.ply_Shotgun_Ammos;
			wm.Magnum_Ammo = tutMan.ply_Magnum_Ammos;
			wm.Crossbow_Ammo = tutMan.ply_Crossbow_Ammos;

		}
	}

}
