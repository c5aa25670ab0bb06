/*
 * Runs a 47-page on-screen tutorial (pages 0 to 46) the first time Start runs, or skips it when
 * the PlayerPrefs key "Tut" already exists. Start caches scene objects by name, because
 * GameObject.Find only returns active objects and several of them are deactivated here. TutNext
 * and TutPrev move tutPage and call DisplayTutorialPage. That method sets the page's title and
 * text, may move the pointer arrow through MoveTutArrow and may reveal the practice weapons or
 * loot, then refreshes the page counter. CloseTutorialPressed ends the tutorial on either path: on
 * Map_1 it moves the weapons out of their set, and it destroys the tutorial objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial_Scr : MonoBehaviour
{

	/// <summary>
	/// Moved between the two cached marker positions, and destroyed by name in
	/// CloseTutorialPressed.
	/// </summary>
	GameObject tutorialManager;
	GameObject tutorial_Frame;
	/// <summary>
	/// Both positions are copied once in Start, so moving the marker objects afterwards does not
	/// change where the tutorial is placed.
	/// </summary>
	Vector3 screenCenter_Pos, screenHigher_Pos;
	GameObject tutorialArrow;
	/// <summary>
	/// tutPage is the page on screen; maxTutPage is both the counter's denominator and the bound
	/// used by TutNext.
	/// </summary>
	int maxTutPage, tutPage;

	/// <summary>
	/// Assigned only when an object named Tutorial_Previous_Btn is found; pages 45 and 46 show and
	/// hide it.
	/// </summary>
	GameObject nextBtn;
	/// <summary>
	/// weaponsSet and scavengeTutorial_Item are cached while still active, since they are hidden
	/// later and GameObject.Find cannot locate inactive objects.
	/// </summary>
	GameObject weaponsSet;
	GameObject scavengeTutorial_Item;

	void Start()
	{
		tutorialManager = GameObject.Find("TutorialManager");
		tutorial_Frame = GameObject.Find("Tutorial_Frame");
		screenCenter_Pos = GameObject.Find("ScreenCenter_Pos").transform.position;
		screenHigher_Pos = GameObject.Find("ScreenHigher_Pos").transform.position;
		tutorialArrow = GameObject.Find("TutorialArrow");
		maxTutPage = 46;
		tutPage = 0;
		// Shows "0/46" in the counter only; the title and text objects are not written here, so
		// page 0 keeps whatever text the scene already holds.
		ShowPage(tutPage);
		if (GameObject.Find("Tutorial_Previous_Btn") != null) nextBtn = GameObject.Find("Tutorial_Next_Btn"); else nextBtn = null;

		tutorialManager.transform.position = screenCenter_Pos;
		// Only the key's presence is checked, not its value, so any earlier run that stored "Tut"
		// skips the tutorial.
		if (PlayerPrefs.HasKey("Tut"))
		{
			// weaponsSet and scavengeTutorial_Item are assigned only on this Map_1 path, and
			// CloseTutorialPressed reads them only under the same Map_1 check.
			if (GameObject.Find("Map_1") != null)
			{
				weaponsSet = GameObject.Find("Map1_Weapons");
				// Handgun is unparented before the other weapons are destroyed, so it survives
				// the Destroy and stays in the scene as the one weapon kept.
				weaponsSet.transform.Find("Handgun").transform.parent = null;
				weaponsSet.SetActive(false);
				scavengeTutorial_Item = GameObject.Find("ScavengeTutorial_Item");
				// Hidden here, then shown again by CloseTutorialPressed later in this same Start.
				scavengeTutorial_Item.SetActive(false);
				// The other practice weapons are destroyed themselves: the inactive set is not
				// found by name, and CloseTutorialPressed below unparents them before a Destroy
				// takes effect.
				foreach (Transform weapon in weaponsSet.transform) Destroy(weapon.gameObject);
			}
			Destroy(GameObject.Find("TutorialArrowManager"));
			// This runs in the same frame as the Destroy calls above, and Unity applies Destroy
			// only at the end of the frame. The doomed weapons are therefore still found by name
			// inside CloseTutorialPressed and moved to the root, and they are still removed
			// afterwards.
			CloseTutorialPressed();
		 }
		else 
		{
			// Storing the key is what makes the next Start take the skip path; the value 0 is not
			// read anywhere in this class.
			PlayerPrefs.SetInt("Tut", 0);
			// ---------- RUN TUTORIAL ------- If no Tutorial created
			tutorialManager.transform.position = screenCenter_Pos;
			// Found before SetActive(false), because once the set is inactive neither it nor its
			// children can be found by name.
			weaponsSet = GameObject.Find("Map1_Weapons");
			weaponsSet.SetActive(false);
			scavengeTutorial_Item = GameObject.Find("ScavengeTutorial_Item");
			// Organize_Loot_AtStart runs while the scavenge item is still active; the item is
			// hidden only afterwards, until page 41 shows it.
			GameObject.Find("LevelManager").GetComponent<PlayerManager>().Organize_Loot_AtStart();
			scavengeTutorial_Item.SetActive(false);
		}
	}

	/// <summary>
	/// Each press redraws the new page through DisplayTutorialPage, so that page's side effects
	/// (arrow, frame, revealed objects) run again every time the page is reached.
	/// </summary>
	public void TutNext()
	{
		if (tutPage < maxTutPage + 1)
		{
			tutPage += 1;
			DisplayTutorialPage(tutPage);
		}
	}
	/// <summary>
	/// Stops at page 0. Going back re-runs only the earlier page's own steps, so objects revealed
	/// later, such as the weapons set from page 7, stay active.
	/// </summary>
	public void TutPrev()
	{
		if (tutPage > 0)
		{
			tutPage -= 1;
			DisplayTutorialPage(tutPage);
		}
	}
	/// <summary>
	/// One branch per page number chooses the title and text. A page that does not call
	/// MoveTutArrow leaves the arrow where the last call put it; for example, stepping forward to
	/// page 6 keeps it hidden from page 5.
	/// </summary>
	void DisplayTutorialPage(int _page)
	{
		string _title = string.Empty;
		string _details = string.Empty;

		if (_page == 0)
		{
			_title = "WELCOME";
			_details = "This tutorial will only be shown once";
			// Page 0 turns the frame image back on and recentres the panel, undoing what page 1
			// does when the player steps back from 1.
			tutorial_Frame.GetComponent<Image>().enabled = true;
			tutorialManager.transform.position = screenCenter_Pos;
		}
		else if (_page == 1)
		{
			_title = "WELCOME";
			_details = "Follow\nmy instructions";
			tutorial_Frame.GetComponent<Image>().enabled = false;
			tutorialManager.transform.position = screenHigher_Pos;
		}
		else if (_page == 2)
		{
			MoveTutArrow("Hide Arrow");
			_title = "BOARD GAME";
			_details = "Dead Alone is a\nBoard Game + Top Down Shooter Hybrid.";
		}
		else if (_page == 3)
		{
			MoveTutArrow("Camera Button");
			_title = "360 CAMERA";
			_details = "Press the Camera button and press\nthe round buttons to Rotate and Zoom.";
		}
		else if (_page == 4)
		{
			MoveTutArrow("Movement Button");
			_title = "MOVEMENT";
			_details = "Drag the Movement Button\nto Move.";
		}
		else if (_page == 5)
		{
			MoveTutArrow("Hide Arrow");
			_title = "TEST WEAPONS";
			_details = "We will let you test\nall of your 8 weapons.";
		}
		else if (_page == 6)
		{
			_title = "FREE WEAPONS";
			_details = "4 Weapons are free\nand 4 are not free.";
		}
		else if (_page == 7)
		{
			// The practice weapons first become visible here, after Start hid them on the first
			// run.
			weaponsSet.SetActive(true);
			MoveTutArrow("Hide Arrow");
			_title = "TAKE WEAPONS";
			_details = "Move player towards the weapons.\nand take all of them.";
		}
		else if (_page == 8)
		{
			MoveTutArrow("Inventory Button");
			_title = "THE INVENTORY";
			_details = "Weapons are added to your inventory\nPress your inventory to open it";
		}
		else if (_page == 9)
		{
			MoveTutArrow("Hide Arrow");
			_title = "HOLD MAGNUM";
			_details = "Press the Magnum button in your inventory\nto select it and close your inventory.";
		}
		else if (_page == 10)
		{
			MoveTutArrow("Fire Button");
			_title = "SHOOT THE MAGNUM";
			_details = "Drag the Fire Button to Aim\nand Release it to Fire it.";
		}
		else if (_page == 11)
		{
			MoveTutArrow("Hide Arrow");
			_title = "MOVING AND SHOOTING LIMITS";
			_details = "You can not Move and Shoot\nat the same time.";
		}
		else if (_page == 12)
		{
			_title = "MOVE OR SHOOT";
			_details = "Try Moving and Shooting\nto understand what we mean.";
		}
		else if (_page == 13)
		{
			_title = "MAGNUM POWER";
			_details = "This gun is powerful,\nOne shot one kill.";
		}
		else if (_page == 14)
		{
			_title = "HOLD SHOTGUN";
			_details = "Change weapon to\nShotgun from Inventory.";
		}
		else if (_page == 15)
		{
			_title = "SHOOT SHOTGUN";
			_details = "Drag the Fire Button\nto Aim and Release.";
		}
		else if (_page == 16)
		{
			_title = "SHOTGUN POWER";
			_details = "As you can see\nit spreads bullets.";
		}
		else if (_page == 17)
		{
			_title = "SHOTGUN POWER";
			_details = "It will kill lots\nof Zombies!.";
		}
		else if (_page == 18)
		{
			_title = "HOLD HANDGUN";
			_details = "Change weapon to\nHandgun from Inventory.";
		}
		else if (_page == 19)
		{
			_title = "SHOOT HANDGUN";
			_details = "Drag the Fire Button\nto Aim and Release.";
		}
		else if (_page == 20)
		{
			_title = "HANDGUN POWER";
			_details = "The Handgun is one\nof the weakest gun.";
		}
		else if (_page == 21)
		{
			_title = "HANDGUN AMMOS";
			_details = "But its Ammos are cheap";
		}
		else if (_page == 22)
		{
			_title = "HANDGUN KILL CHANCE";
			_details = "It kills a Zombie by chance.";
		}
		else if (_page == 23)
		{
			_title = "HOLD CROSSBOW";
			_details = "Change weapon to\nCrossbow from Inventory.";
		}
		else if (_page == 24)
		{
			_title = "CROSSBOW POWER";
			_details = "The Crossbow also\nkills by Chance.";
		}
		else if (_page == 25)
		{
			_title = "CROSSBOW BOLTS";
			_details = "The bolts are reuseable,\nIf they are within the GameBoard.";
		}
		else if (_page == 26)
		{
			_title = "CROSSBOW BOLTS";
			_details = "Aim and shoot a bolt on,\na wall and go to take it.";
		}
		else if (_page == 27)
		{
			_title = "HOLD AXE";
			_details = "Change weapon to\nAxe from Inventory.";
		}
		else if (_page == 28)
		{
			_title = "BLADE AIMING";
			_details = "Press the Camera Button\nZoom In to the Player.";
		}
		else if (_page == 29)
		{
			_title = "BLADE AIMING";
			_details = "When you are using Blades\nIt is always best to Zoom in.";
		}
		else if (_page == 30)
		{
			_title = "BLADE AIMING";
			_details = "Drag the Fire Button\nto Aim and Release.";
		}
		else if (_page == 31)
		{
			_title = "BLADE AIMING";
			_details = "The Red Radius infront of\nthe player is the kill Area.";
		}
		else if (_page == 32)
		{
			_title = "BLADE AIMING";
			_details = "When you fight a Zombie make sure it is \nwithin the Radius then release the Fire Button";
		}
		else if (_page == 33)
		{
			_title = "BLADE AIMING";
			_details = "Practice Melee on the Wooden Dummys";
		}
		else if (_page == 34)
		{
			_title = "OTHER KNIVES";
			_details = "All Blades are alike, they\njust have different Kill Radius.";
		}
		else if (_page == 35)
		{
			MoveTutArrow("Hide Arrow");
			_title = "FREELY PRACTICE";
			_details = "Freely practice using,\nall weapons and press NEXT when ready.";
		}
		else if (_page == 36)
		{
			MoveTutArrow("Player Health");
			_title = "PLAYERS HEALTH";
			_details = "This is the Players Health";
		}
		else if (_page == 37)
		{
			MoveTutArrow("Player Ammo");
			_title = "PLAYERS AMMO";
			_details = "This is the Ammo or the Sharpness,\nof your holding weapon.";
		}
		else if (_page == 38)
		{
			MoveTutArrow("Hide Arrow");
			_title = "SHOOT DOORS";
			_details = "You can Shoot at doors to break them,\nWith a Handgun,Magnum or Shotgun.";
		}
		else if (_page == 39)
		{
			MoveTutArrow("Hide Arrow");
			_title = "SHOOT DOORS";
			_details = "Go Ahead and shoot the Door with the Lock.\nPress NEXT when the door is broken.";
		}
		else if (_page == 40)
		{
			MoveTutArrow("Player Loot");
			_title = "MISSION";
			_details = "Your Mission for each Level is\nto get all the Loots within the Level.";
		}
		else if (_page == 41)
		{
			MoveTutArrow("Hide Arrow");
			// Reveals the loot hidden in Start; as with page 7, stepping back does not hide it
			// again.
			scavengeTutorial_Item.SetActive(true);
			_title = "TAKE LOOT";
			_details = "Move towards the 3 Loots infront of\nthe door which you destroyed to take it.";
		}
		else if (_page == 42)
		{
			_title = "WEAPONS DISARMED";
			_details = "You can keep the Handgun, But we will\nDisarmed the other weapons for this Level.";
		}
		else if (_page == 43)
		{
			_title = "FREE WEAPONS";
			_details = "You will find weapons\nwithin some levels.";
		}
		else if (_page == 44)
		{
			_title = "IAP WEAPONS";
			_details = "Other weapons can be bought\nby the Arms Dealer after completing levels";
		}
		else if (_page == 45)
		{
			// Shown again here, so stepping back from page 46, which hides it, brings it back.
			nextBtn.SetActive(true);
			_title = "MAKE YOUR WAY OUT";
			_details = "This is the end of the Tutorial,\nMove your player to the Escape Area.";
		}
		else if (_page == 46)
		{
			nextBtn.SetActive(false);
			_title = "72 LEVELS";
			_details = "There is 72 Levels to reach the Sanctuary.\nGood Luck!.";
		}

		// The text objects are looked up by name on every page change, so they must be active
		// while the tutorial runs.
		GameObject.Find("Tutorial_Title_Txt").GetComponent<Text>().text = _title;
		GameObject.Find("Tutorial_Speak_Txt").GetComponent<Text>().text = _details;
		ShowPage(_page);
	}
	void ShowPage(int _page)
	{
		// For example, page 12 shows "12/46".
		GameObject.Find("Tutorial_Page_Txt").GetComponent<Text>().text = _page.ToString() + "/" + maxTutPage.ToString();
	}


	/// <summary>
	/// Matches _pos exactly against fixed labels, and an unknown label changes nothing. The marker
	/// cases copy the marker's x, y and rotation with z forced to 0, except "Fire Button", which
	/// copies the full position. The four UI cases do nothing if their object is not active,
	/// leaving the arrow where it was.
	/// </summary>
	public void MoveTutArrow(string _pos)
	{
		if (_pos == "Hide Arrow")
		{
			GameObject _arrowHidePos = GameObject.Find("ArrowHidePos");
			tutorialArrow.transform.position = new Vector3(_arrowHidePos.transform.position.x, _arrowHidePos.transform.position.y, 0);
			tutorialArrow.transform.rotation = _arrowHidePos.transform.rotation;
		}
		else if (_pos == "Camera Button")
		{
			GameObject _arrowCamPos = GameObject.Find("ArrowCamPos");
			tutorialArrow.transform.position = new Vector3(_arrowCamPos.transform.position.x, _arrowCamPos.transform.position.y, 0);
			tutorialArrow.transform.rotation = _arrowCamPos.transform.rotation;
		}
		else if (_pos == "Movement Button")
		{
			GameObject _arrowMoveJoyPos = GameObject.Find("ArrowMoveJoyPos");
			tutorialArrow.transform.position = new Vector3(_arrowMoveJoyPos.transform.position.x, _arrowMoveJoyPos.transform.position.y, 0);
			tutorialArrow.transform.rotation = _arrowMoveJoyPos.transform.rotation;
		}
		else if (_pos == "Inventory Button")
		{
			if (GameObject.Find("Inv_Btn") != null)
			{
				GameObject _invPos = GameObject.Find("Inv_Btn");
				// Offset 50 units right of the button: a button at (100, 40, 5) puts the arrow at
				// (150, 40, 0).
				Vector3 _adjustInvPos = new Vector3(_invPos.transform.position.x + 50, _invPos.transform.position.y, 0);
				tutorialArrow.transform.position = _adjustInvPos;
				// Turned half round from the button's own angles; with no rotation this gives z = -180.
				tutorialArrow.transform.rotation = Quaternion.Euler(_invPos.transform.eulerAngles.x, _invPos.transform.eulerAngles.y, _invPos.transform.eulerAngles.z - 180);
			}
		}
		else if (_pos == "Fire Button")
		{
			GameObject _arrowFireJoyPos = GameObject.Find("ArrowFireJoyPos");
			tutorialArrow.transform.position = _arrowFireJoyPos.transform.position;
			tutorialArrow.transform.rotation = _arrowFireJoyPos.transform.rotation;
		}
		else if (_pos == "Player Health")
		{
			if (GameObject.Find("PlayerHealth") != null)
			{
				GameObject _healthPos = GameObject.Find("PlayerHealth");
				// Placed 50 units above the health display and turned a quarter round: a display
				// at (200, 600) with no rotation gives (200, 650, 0) and a z angle of -90.
				Vector3 _adjustHealthPos = new Vector3(_healthPos.transform.position.x, _healthPos.transform.position.y + 50, 0);
				tutorialArrow.transform.position = _adjustHealthPos;
				tutorialArrow.transform.rotation = Quaternion.Euler(_healthPos.transform.eulerAngles.x, _healthPos.transform.eulerAngles.y, _healthPos.transform.eulerAngles.z - 90);
			}
		}
		else if (_pos == "Player Ammo")
		{
			if (GameObject.Find("PlayerAmmo") != null)
			{
				GameObject _ammoPos = GameObject.Find("PlayerAmmo");
				// Same placement rule as the health case.
				Vector3 _adjustAmmoPos = new Vector3(_ammoPos.transform.position.x, _ammoPos.transform.position.y + 50, 0);
				tutorialArrow.transform.position = _adjustAmmoPos;
				tutorialArrow.transform.rotation = Quaternion.Euler(_ammoPos.transform.eulerAngles.x, _ammoPos.transform.eulerAngles.y, _ammoPos.transform.eulerAngles.z - 90);
			}
		}
		else if (_pos == "Player Loot")
		{
			if (GameObject.Find("Loot_Status") != null)
			{
				GameObject _lootPos = GameObject.Find("Loot_Status");
				// Same offset and half turn as the inventory case.
				Vector3 _adjustLootPos = new Vector3(_lootPos.transform.position.x + 50, _lootPos.transform.position.y, 0);
				tutorialArrow.transform.position = _adjustLootPos;
				tutorialArrow.transform.rotation = Quaternion.Euler(_lootPos.transform.eulerAngles.x, _lootPos.transform.eulerAngles.y, _lootPos.transform.eulerAngles.z - 180);
			}
		}
	}
	/// <summary>
	/// Runs from Start when the tutorial is skipped, or when called from outside. On Map_1 it makes
	/// sure the loot item is visible. It turns the weapons set on just long enough to find each
	/// weapon by name and move it to the scene root, so hiding the set again leaves those weapons
	/// active.
	/// </summary>
	public void CloseTutorialPressed()
	{
		if (GameObject.Find("Map_1") != null)
		{
			if (!scavengeTutorial_Item.activeSelf) scavengeTutorial_Item.SetActive(true);
			weaponsSet.SetActive(true);
			// Weapons not found are skipped; each one is looked up once for the check and again to
			// unparent it.
			if (GameObject.Find("Handgun") != null) GameObject.Find("Handgun").transform.parent = null;
			if (GameObject.Find("Magnum") != null) GameObject.Find("Magnum").transform.parent = null;
			if (GameObject.Find("Shotgun") != null) GameObject.Find("Shotgun").transform.parent = null;
			if (GameObject.Find("Crossbow") != null) GameObject.Find("Crossbow").transform.parent = null;
			if (GameObject.Find("Knife") != null) GameObject.Find("Knife").transform.parent = null;
			if (GameObject.Find("Machete") != null) GameObject.Find("Machete").transform.parent = null;
			if (GameObject.Find("Axe") != null) GameObject.Find("Axe").transform.parent = null;
			if (GameObject.Find("Katana") != null) GameObject.Find("Katana").transform.parent = null;

			// The set is hidden again; weapons already moved to the root are not affected.
			weaponsSet.SetActive(false);
		}

		// Ends the tutorial by removing both manager objects, which Unity applies at the end of
		// the frame.
		Destroy(GameObject.Find("TutorialArrowManager"));
		Destroy(GameObject.Find("TutorialManager"));
	}
}
