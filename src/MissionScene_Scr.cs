/*
 * Runs a paged tutorial screen of 21 tips, each made of a subtitle, a body text and a picture.
 * Start restores the last viewed page from PlayerPrefs, looks up the four UI elements by name and
 * draws that page. Page_Buttons, called from the UI, steps the page with wraparound, saves it and
 * redraws. ShowPage sets all three parts of a page through three switches whose cases must stay
 * aligned, and two methods leave for the main menu or the loading scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MissionScene_Scr : MonoBehaviour
{
	/// <summary>
	/// page runs from 1 to max_Page and is shown directly in the counter, so it is 1-based.
	/// </summary>
	int max_Page, page;
	/// <summary>
	/// Looked up by name in Start, so ShowPage can't run before Start has cached them.
	/// </summary>
	Text pageAmount_Txt, tip_Txt, subtitle_Txt;
	Image tipImage;
    /// <summary>
    /// One sprite per page, in page order; this code never assigns them, so they must be set
    /// through Unity's serialized fields.
    /// </summary>
    public Sprite forestToCity, loots_GetAll, movement, aimFire, rapidFire, cameraButton, switchingWeapons, OneAtaTime, bulletTime, crossbow_Reusable, magnum_Single, shotgun_Group, ammo_Sack, nextLevelAmmos, ammosBecomesScarce, weaponChoice, biggerPicture, avoidZombies, zombieSpawns, healthAmmo, remainingLoots;

	void Start()
	{
		// Must equal the number of cases in each switch of ShowPage; a page with no case keeps the
		// texts and sprite of the page shown before it.
		max_Page = 21;
		page = 1;
		// The key "Man" holds the last page viewed, so the tutorial reopens where it was left; the
		// value isn't range-checked, so a page outside 1–21 shows its number with the scene's
		// default texts.
		if( PlayerPrefs.HasKey("Man") ){ page = PlayerPrefs.GetInt("Man"); }
		pageAmount_Txt = GameObject.Find("PageAmount_Txt").GetComponent<Text>();
		tip_Txt = GameObject.Find("Tip_Txt").GetComponent<Text>();
		subtitle_Txt = GameObject.Find("Subtitle_Txt").GetComponent<Text>();
		tipImage = GameObject.Find("Tip_Image").GetComponent<Image>();

		ShowPage();

		// Music_Audio may be missing in this scene, so it is tested before its script is fetched.
		if( GameObject.Find("Music_Audio") != null ){ GameObject.Find("Music_Audio").GetComponent<Music_Audio_Scr>().CheckMusic(); }
	}

	/// <summary>
	/// Called from buttons with "Next" or "Prev"; any other string leaves page as it is but still
	/// saves, redraws and plays the sound.
	/// </summary>
	public void Page_Buttons( string _btn )
	{
		if( _btn == "Next" )
		{
			page ++;
			// Going past the last page wraps to the first: from 21, Next gives 22 and then 1.
			if( page > max_Page ){ page = 1; }
		}
		else if( _btn == "Prev" )
		{
			page --;
			// Going before the first page wraps to the last: from 1, Prev gives 0 and then 21.
			if( page == 0 ){ page = max_Page; }
		}
		// Saved on every press, so the next Start resumes on this page.
		PlayerPrefs.SetInt( "Man", page );
		ShowPage();
		// The scene needs an object named MainMenu_Audio that carries MainMenuAudio_Scr.
		GameObject.Find("MainMenu_Audio").GetComponent<MainMenuAudio_Scr>().PlaySound("PageTurner");
	}

	/// <summary>
	/// Redraws the counter and the three parts of the page; for page 7 the counter reads "7/21",
	/// the subtitle "CHANGE WEAPONS" and the sprite is switchingWeapons.
	/// </summary>
	void ShowPage()
	{
		pageAmount_Txt.text = page.ToString() + "/" + max_Page.ToString();
		switch( page )
		{
			case 1: subtitle_Txt.text = "THE MISSION"; break;
			case 2: subtitle_Txt.text = "THE GOAL"; break;
			case 3: subtitle_Txt.text = "MOVEMENT"; break;
			case 4: subtitle_Txt.text = "AIM / FIRE"; break;
			case 5: subtitle_Txt.text = "RAPID FIRE"; break;
			case 6: subtitle_Txt.text = "CAMERA BUTTON"; break;
			case 7: subtitle_Txt.text = "CHANGE WEAPONS"; break;
			case 8: subtitle_Txt.text = "MOVE & FIRE"; break;
			case 9: subtitle_Txt.text = "BULLET TIME"; break;
			case 10: subtitle_Txt.text = "THE CROSSBOW"; break;
			case 11: subtitle_Txt.text = "THE MAGNUM"; break;
			case 12: subtitle_Txt.text = "THE SHOTGUN"; break;
			case 13: subtitle_Txt.text = "AMMO BOXES"; break;
			case 14: subtitle_Txt.text = "AMMO ADVANTAGE"; break;
			case 15: subtitle_Txt.text = "AMMO SCARCITY"; break;
			case 16: subtitle_Txt.text = "WEAPON OF CHOICE"; break;
			case 17: subtitle_Txt.text = "STRATEGIC MINDSET"; break;
			case 18: subtitle_Txt.text = "DEADLY ZOMBIES"; break;
			case 19: subtitle_Txt.text = "DEADLY AREAS"; break;
			case 20: subtitle_Txt.text = "HEALTH & AMMO"; break;
			case 21: subtitle_Txt.text = "LOOT COUNT"; break;
		}

		// Body text for each page; \n starts a new line inside the Text component.
		switch( page )
		{
			case 1: tip_Txt.text = "OVERALL GOAL:\nFight your way out of the forest and enter the infested city to reach sanctuary."; break;
			case 2: tip_Txt.text = "FIND THE LOOTS AND ESCAPE:\nFind all the loots to unlock the Escape Path, then move there to go to the next level."; break;
			case 3: tip_Txt.text = "LEFT JOYSTICK:\nTouch + Drag within the left joystick circle to rotate and move in that direction.\nYou can only move with the left joystick if you are not touching the right joystick."; break;
			case 4: tip_Txt.text = "RIGHT JOYSTICK:\nTouch + Drag within the right joystick circle to rotate and aim in that direction, release when ready to shoot.\nYou cannot move with the left joystick when you are using the right joystick to aim."; break;
			case 5: tip_Txt.text = "RAPID FIRE TAPPING:\nAim with the right joystick then release and repeat tapping on the released area to Rapid fire your weapon. Try to stay within the right joystick circle."; break;
			case 6: tip_Txt.text = "EAGLE EYE:\nTouch only the Camera button on screen to open up the zoom and rotate functions. When paused, change weapons or plan your tactics.\nTo Unpause, touch Pause button again or the right or left joystick."; break;
			case 7: tip_Txt.text = "QUICK SWITCH:\nYour 3 weapon buttons are on the left side of your screen, don't touch anything else on your screen except the weapon button which you wish to select."; break;
			case 8: tip_Txt.text = "SMOOTHER GAMEPLAY:\nGet used to using one joystick at a time. When you move don't aim/fire and when you aim/fire don't move."; break;
			case 9: tip_Txt.text = "SLOW DOWN TIME:\nWhen you aim with the right joystick, time will slow down and zombies will move slowly, This will give you the time to focus and fire at the zombies before they get near you."; break;
			case 10: tip_Txt.text = "THE EAGLE:\nThe Crossbow is your best friend, you can pick up the crossbow bolts and reuse it again which will save you ammos, this reqiures practice and tactical forward planning."; break;
			case 11: tip_Txt.text = "THE SNAKE:\nThe Magnum is best used when you are out of crossbow bolts, use it when you have no other tactical choice."; break;
			case 12: tip_Txt.text = "THE BEAR:\nThe Shotgun is a beast. Tactically use it to kill multiple targeted zombies with one shot. Its ammos are rare to find within ammo boxes."; break;
			case 13: tip_Txt.text = "INCREASE AMMOS:\nAmmo boxes contain different amounts of Magnum, Shotgun and Crossbow ammos, they are scattered all around the Maps."; break;
			case 14: tip_Txt.text = "AMMO COLLECTOR:\nAmmos are stored on the left side of your screen in the weapon inventory buttons and are carried with you to the next level. It is up to you to look for them to increase your arsenal in the long run. Play smart."; break;
			case 15: tip_Txt.text = "SKILL MATTERS:\nAmmo boxes will become more rare to find, so look for as much ammo boxes as you can for later use. Get skilled in using and re-using the crossbow bolts just incase."; break;
			case 16: tip_Txt.text = "THE RIGHT TOOL:\nA Skilled player will choose the right weapon for the right moment, this will take practice and patience. Get used to pressing the Camera button to Pause the game when you want to change weapons."; break;
			case 17: tip_Txt.text = "USE EVERYTHING:\nGet active in using the Camera button, the Zoom out function within the Camera button, allows you to see the scattered loots around you.\nRotate to find the best and comfortable angle for you in any situation."; break;
			case 18: tip_Txt.text = "INFECTION:\nDont let these zombies get near you, a single touch of a zombie will deduct 1 health from you.\nSPEED:\nZombies have different move speeds."; break;
			case 19: tip_Txt.text = "WATCH OUT:\nZombies spawns on those bloody looking things all over the map, watch your back during a fight."; break;
			case 20: tip_Txt.text = "STATUS:\nThis is your remaining health and selected weapon ammo status."; break;
			case 21: tip_Txt.text = "COUNTING LOOTS:\nThis is the remaining Loots to find for unlocking the Escape Path."; break;
		}

		// Case numbers here must match the subtitle and text switches above, since all three
		// describe the same page.
		switch( page )
		{
			case 1: tipImage.sprite = forestToCity; break;
			case 2: tipImage.sprite = loots_GetAll; break;
			case 3: tipImage.sprite = movement; break;
			case 4: tipImage.sprite = aimFire; break;
			case 5: tipImage.sprite = rapidFire; break;
			case 6: tipImage.sprite = cameraButton; break;
			case 7: tipImage.sprite = switchingWeapons; break;
			case 8: tipImage.sprite = OneAtaTime; break;
			case 9: tipImage.sprite = bulletTime; break;
			case 10: tipImage.sprite = crossbow_Reusable; break;
			case 11: tipImage.sprite = magnum_Single; break;
			case 12: tipImage.sprite = shotgun_Group; break;
			case 13: tipImage.sprite = ammo_Sack; break;
			case 14: tipImage.sprite = nextLevelAmmos; break;
			case 15: tipImage.sprite = ammosBecomesScarce; break;
			case 16: tipImage.sprite = weaponChoice; break;
			case 17: tipImage.sprite = biggerPicture; break;
			case 18: tipImage.sprite = avoidZombies; break;
			case 19: tipImage.sprite = zombieSpawns; break;
			case 20: tipImage.sprite = healthAmmo; break;
			case 21: tipImage.sprite = remainingLoots; break;
		}
	}

	/// <summary>
	/// Both methods load scenes by name, so those scenes must be in the build settings; page is
	/// already saved, so it survives leaving.
	/// </summary>
	public void GoTo_MainMenu(){ SceneManager.LoadScene("MainMenu"); }
	public void GoTo_Loading_Scene(){ SceneManager.LoadScene("Loading_Scene"); }
}
