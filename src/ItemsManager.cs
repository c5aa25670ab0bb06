using UnityEngine;
using UnityEngine.UI;


public class ItemsManager : MonoBehaviour
{
	private PlayerManager playerManager;
	
	// Manager_Scr
	private Manager_Scr manager_Scr;
	
	// Audio Script
	private AudioEffects_Scr audioEffects_Scr;
	
	public int gold_Amount;
	public int dropGoldAmt;

	// Use this for initialization
	void Start ()
	{
		
		playerManager = GetComponent<PlayerManager>();
		
		manager_Scr = GetComponent<Manager_Scr>();
		
		audioEffects_Scr = GameObject.Find ("Audio_Effects").GetComponent<AudioEffects_Scr>();
		
	} //Start
	
	public void Show_UnknownItem_Btn ()
	{
		// One is subtracted for the template object tagged UnknownItem that the clones are made
		// from, so 0 means every clone has been collected.
		int cloneCount = GameObject.FindGameObjectsWithTag ("UnknownItem").Length - 1;
		
		// Show after deactivate cam button
		GameObject.Find ("LootAmount_Txt").GetComponent<Text>().text = cloneCount.ToString();
		
		if (cloneCount > 0)
		{
			audioEffects_Scr.PlayEffect ("PickUp");
		}
		
		// All items collected and unlock path selected
		else if (cloneCount == 0)		
		{	
			// Play sound and unlock entrance
			audioEffects_Scr.PlayEffect ("PathUnlocked");
			playerManager.ShowHideEntrance ("Show");
			// Create_Buttons pauses the game and hides the GUI before the unlock panel is shown.
			manager_Scr.Create_Buttons ("PathsUnlocked");
			
			
		}
		
		
		// Runs on every pickup, whether or not loot is left.
		playerManager.CreateLootSun ();
		
		return;
		
	} // Show_UnknownItem_Btn
	
} // end class
