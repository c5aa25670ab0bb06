using UnityEngine;

public class MapControl_Scr : MonoBehaviour 
{
	/// <summary>
	/// SetUpMap
	/// </summary>
	public void SetUpMap ()
	{
		// The tag lookup returns an array rather than null, so the null check always passes and
		// the loop simply does nothing when no walls are found.
		Manager_Scr manager_Scr = GameObject.Find ("LevelManager").GetComponent<Manager_Scr>();
		
		// Hide initial walls and change their tag from Colls to Solid
		if (GameObject.FindGameObjectsWithTag ("Colls") != null)
		{
			GameObject[] walls = GameObject.FindGameObjectsWithTag ("Colls");
			foreach (GameObject wall in walls)
			{
				wall.GetComponent<Renderer>().enabled = false;
				// Retagging hides the walls from any later Colls search and marks them Solid.
				wall.tag = "Solid";
			}
			manager_Scr.Array_CleanUp (walls);
		}
		
		// Move the player up a bit so it's feet is level with the floor
		float offset = 1.75f;
		GameObject floor = GameObject.FindWithTag ("Ground");
		Vector3 floorPos = floor.transform.position;
		GameObject player = GameObject.Find ("Player");
		Vector3 playerPos = player.transform.position;
		// set player pos
		player.transform.position = new Vector3 (playerPos.x, floorPos.y + offset, playerPos.z);
		
		WeaponManager weaponManager = GetComponent<WeaponManager>();
		
		// Delete weapon that the player has
		// Handgun
		if (GameObject.Find ("Handgun") != null)
		{
			if (weaponManager.has_Handgun)
			{
				Destroy (GameObject.Find ("Handgun"));
			}
		}
		// ShotGun
		else if (GameObject.Find ("Shotgun") != null)
		{
			if (weaponManager.has_Shotgun)
			{
				Destroy (GameObject.Find ("Shotgun"));
			}
		}
		// Magnum
		else if (GameObject.Find ("Magnum") != null)
		{
			if (weaponManager.has_Magnum)
			{
				Destroy (GameObject.Find ("Magnum"));
			}
		}
		// Crossbow
		else if (GameObject.Find ("Crossbow") != null)
		{
			if (weaponManager.has_Crossbow)
			{
				Destroy (GameObject.Find ("Crossbow"));
			}
		}
		
		// Destroy melee weapons
		
		else if (GameObject.Find ("Knife") != null)
		{
			if (weaponManager.has_Knife)
			{
				Destroy (GameObject.Find ("Knife"));
			}
		}
		
		else if (GameObject.Find ("Machete") != null)
		{
			if (weaponManager.has_Machete)
			{
				Destroy (GameObject.Find ("Machete"));
			}
		}
		
		else if (GameObject.Find ("Axe") != null)
		{
			if (weaponManager.has_FireAxe)
			{
				Destroy (GameObject.Find ("Axe"));
			}
		}
		
		else if (GameObject.Find ("Katana") != null)
		{
			if (weaponManager.has_Katana)
			{
				Destroy (GameObject.Find ("Katana"));
			}
		}
		
		
		return;
		
	} // SetUpMap
	
} // end class
