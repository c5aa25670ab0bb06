using UnityEngine;



public class Melee_Scr : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{	
	} // end Start ()
	
	/// <summary>
	/// Each zombie that enters gets a child marker; the melee code can find targets by the
	/// MeleeTarg tag.
	/// </summary>
	void OnTriggerEnter (Collider other) 
	{
		// Add target if hit by zomb
		if (other.tag == "ZClone")
		{
			// Call Function
			CreateTargets (other.gameObject);	
		}
	}
	
	
	void OnTriggerExit (Collider other) 
	{
		// Destroy target
		if ((other.tag == "ZClone"))
		{
			// Call Function
			DestroyTargets (other.gameObject);
		}
	}

	
	void CreateTargets (GameObject _zomb)
	{
		// Make duplicate & move it to the zomb and parent it on the Zombie. It will be
		// destroyed when the zomb leaves the collidable box
		GameObject objTarget = Instantiate (GameObject.Find ("MeleeTarget"));
		
		// Rename clone
		objTarget.name = "meleeTarget_Clone";
		
		objTarget.tag = "MeleeTarg";
		
		// Move to position
		objTarget.transform.position = _zomb.transform.position;
		
		// Parent 
		objTarget.transform.SetParent (_zomb.transform, true);
		
		
	} // CreateTargets
	
	void DestroyTargets (GameObject _zomb)
	{
		// Destroy target
		Destroy (_zomb.transform.Find ("meleeTarget_Clone").gameObject);
		
		
	} // DestroyTargets
	
	
} // end Class
