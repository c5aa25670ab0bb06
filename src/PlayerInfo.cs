/*
 * Shows short pickup and hint messages in one shared on-screen text, and flies a small item icon
 * into the inventory button for picked-up items. Ready_Message maps an event string to one of
 * three random lines, optionally calls Create_AddToInv, and then passes the text to Show_Message.
 * Show_Message reveals the text and restarts the Reset_PlayerInfo coroutine by name, which hides
 * the text again after a delay. Create_AddToInv builds a UI image beside the inventory button, and
 * Move_AddToInvImage slides and fades it leftward until it passes the button, then destroys it.
 * Start must run first, because it caches the text object and the home position that the other
 * methods use.
 */
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;
using System.Collections;

public class PlayerInfo : MonoBehaviour {

	/// <summary>
	/// Time.timeScale is captured once in Start, and the animation divides Time.deltaTime by it to
	/// undo that scale. For example, at timeScale 0.5 a deltaTime of 0.01 becomes 0.02, the same
	/// step it would take at scale 1, as long as the scale doesn't change after Start.
	/// </summary>
	private float t_scale;
		
	/// <summary>
	/// Create_AddToInv picks each sprite by its matching key string; for example, "MagnumAmmo"
	/// selects magnumAmmo_Sprt.
	/// </summary>
	[Header("INV SPRITES")]
	public Sprite gold_Sprt;
	public Sprite firstAid_Sprt;
	public Sprite food_Sprt;
	public Sprite battery_Sprt;

	public Sprite handgun_Sprt;
	public Sprite shotgun_Sprt;
	public Sprite magnum_Sprt;
	public Sprite crossbow_Sprt;

	public Sprite knife_Sprt;
	public Sprite katana_Sprt;
	public Sprite machete_Sprt;
	public Sprite axe_Sprt;

	public Sprite hangunAmmo_Sprt;
	public Sprite shotgunAmmo_Sprt;
	public Sprite magnumAmmo_Sprt;
	public Sprite crossbowAmmo_Sprt;

	public Sprite knifeAmmo_Sprt;
	public Sprite katanaAmmo_Sprt;
	public Sprite macheteAmmo_Sprt;
	public Sprite axeAmmo_Sprt;

	[Header("PLAYER INFO")]
	GameObject playerInfo_Txt;
	/// <summary>
	/// Filled in Start from the object named PlayerInfo_Txt. The GameObject itself is kept in a
	/// private field because GameObject.Find can't locate it again once Deactivate_PlayerInfo has
	/// disabled it.
	/// </summary>
	public Text playerInfo_Txt_Txt;

	[Header("VECTOR3 POSITIONS")]
	Vector3 startPos;

	void Start () {

		t_scale = Time.timeScale;

		// GET PLAYER INFO
		playerInfo_Txt = GameObject.Find ("PlayerInfo_Txt");
		playerInfo_Txt_Txt = playerInfo_Txt.GetComponent<Text>();

		// Home position that Hide_PlayerStatus_Btn("show") moves back to.
		startPos = transform.position;
		
		// Runs only after the lookup above, since Find only sees active objects; the text then
		// stays hidden until the first message.
		Deactivate_PlayerInfo ();
	}
	
	/// <summary>
	/// Only "hide" and "show" have any effect; any other string leaves the panel where it is.
	/// "hide" also clears and hides the current message.
	/// </summary>
	public void Hide_PlayerStatus_Btn(string state){

		if (state == "hide") {
			transform.position = GameObject.Find ("Hide_Pos").transform.position;
			Deactivate_PlayerInfo ();
		} else if (state == "show") {
			transform.position = startPos;
		}
		
	}
	
	public void Ready_Message(string type, int _amount)
	{
		// Stopping by name works because Show_Message starts this coroutine by name. Without this
		// call, an earlier timer could hide the new message too soon.
		StopCoroutine ("Reset_PlayerInfo");

		// Stays empty for a type no branch matches, and Show_Message still runs, so the text
		// object is shown blank until the timer hides it.
		string _message = string.Empty;

		// Pickup types play a random line and also launch an inventory icon; the hint types
		// further down only set a line.
		if (type == "Touched Handgun") {

			// The int overload of Random.Range excludes its upper bound, so this yields 0, 1 or 2
			// and picks one of three lines with equal chance; every branch below works the same
			// way.
			switch (Random.Range (0, 3)) {
			case 0:
				_message = "Handgun found, Great!";
				break;

			case 1:
				_message = "A Handgun!, Weak but good enough.";
				break;

			case 2:
				_message = "Handgun!, Better than nothing.";
				break;
			}
			
			// Add To Inv
			Create_AddToInv("Handgun");

		} else if (type == "Touched Magnum") {

			switch (Random.Range (0, 3)) {
			case 0:
				_message = "Found a Magnum, Awesome!.";
				break;

			case 1:
				_message = "A Magnum!, Exactly what i wanted!.";
				break;

			case 2:
				_message = "Magnums will blast their brains out.";
				break;
			} 
			
			// Add To Inv
			Create_AddToInv("Magnum");

		} else if (type == "Touched Shotgun") {

			switch (Random.Range (0, 3)) {
			case 0:
				_message = "Awesome! Exactly what i need!.";
				break;

			case 1:
				_message = "I'll blast them with this!.";
				break;

			case 2:
				_message = "A Shotgun, This will help.";
				break;
			}
			
			// Add To Inv
			Create_AddToInv("Shotgun");

			
		} else if (type == "Touched Crossbow") {

			switch (Random.Range (0, 3)) {
			case 0:
				_message = "Crossbow Taken.";
				break;

			case 1:
				_message = "This is one of my favourites!.";
				break;

			case 2:
				_message = "A Crossbow!, Lets kick some butt!.";
				break;
			}
			
			// Add To Inv
			Create_AddToInv("Crossbow");


		} else if (type == "Touched FireAxe") {

			switch (Random.Range (0, 3)) {
			case 0:
				_message = "I wonder how bloody it'll get with this Axe.";
				break;
				
			case 1:
				_message = "A Fire Axe!, bloody awesome.";
				break;
				
			case 2:
				_message = "That's some brutal looking Fire Axe.";
				break;
			}
			
			// Add To Inv
			Create_AddToInv("Axe");


		} else if (type == "Touched Knife") {

			switch (Random.Range (0, 3)) {
			case 0:
				_message = "A Knife!. These are quick and deadly.";
				break;

			case 1:
				_message = "What a sharp knife.";
				break;

			case 2:
				_message = "Knifes are a deadly as hell.";
				break;
			}
			
			// Add To Inv
			Create_AddToInv("Knife");


		} else if (type == "Touched Katana") {

			switch (Random.Range (0, 3)) {
			case 0:
				_message = "A Katana!, always wanted one of these!.";
				break;

			case 1:
				_message = "Cool, Katanas are awesome.";
				break;

			case 2:
				_message = "Slash and slice em with this Katana.";
				break;
			}
			
			// Add To Inv
			Create_AddToInv("Katana");


		} else if (type == "Touched Machete") {

			switch (Random.Range (0, 3)) {
			case 0:
				_message = "A Machete!.";
				break;

			case 1:
				_message = "Machetes are Sharp.";
				break;

			case 2:
				_message = "Slash and slice em with this Machete.";
				break;
			}
			
			// Add To Inv
			Create_AddToInv("Machete");


		} else if (type == "Touched FirstAid") {

			switch (Random.Range (0, 3)) {
			case 0:
				_message = "Yeh, First Aids are always good.";
				break;

			case 1:
				_message = "This is gonna save my life.";
				break;

			case 2:
				_message = "First Aids!, exactly what i need!.";
				break;
			}
			
			// Add To Inv
			Create_AddToInv("FirstAid");


		} else if (type == "Touched Food") {

			switch (Random.Range (0, 3)) {
			case 0:
				_message = "Alright!, This is gonna fill me up!.";
				break;

			case 1:
				_message = "Food!, looks delicious.";
				break;

			case 2:
				_message = "Cant wait to eat this.";
				break;
			}
			
			// Add To Inv
			Create_AddToInv("Food");


		} else if (type == "Touched Gold") {
			switch (Random.Range (0, 3)) {
			case 0:
				_message = "Gold is always good.";
				break;

			case 1:
				_message = "Need Gold to buy stuff.";
				break;

			case 2:
				_message = "Gold Taken.";
				break;
			}
			
			// Add To Inv
			Create_AddToInv("Gold");


		} else if (type == "Touched HandgunClip") {
			switch (Random.Range (0, 3)) {
			case 0:
				_message = "Handgun Ammos, Alright!.";
				break;
				
			case 1:
				_message = "Handgun Ammos taken!.";
				break;
				
			case 2:
				_message = "Handgun Ammos found.";
				break;
			}
			
			// Add To Inv
			Create_AddToInv("HandgunAmmo");

			
		} else if (type == "Touched ShotgunClip") {

			switch (Random.Range (0, 3)) {
			case 0:
				_message = "Shotgun Ammos, Awesome!.";
				break;

			case 1:
				_message = "Shotgun Ammos taken!.";
				break;

			case 2:
				_message = "Shotgun Ammos found.";
				break;
			}
			
			// Add To Inv
			Create_AddToInv("ShotgunAmmo");


		} else if (type == "Touched MagnumClip") {

			switch (Random.Range (0, 3)) {
			case 0:
				_message = "Magnum Ammos, Awesome!.";
				break;

			case 1:
				_message = "Magnum Ammos taken!.";
				break;

			case 2:
				_message = "Magnum Ammos found.";
				break;
			}
			
			// Add To Inv
			Create_AddToInv("MagnumAmmo");


		} else if (type == "Touched CrossbowClip") {

			switch (Random.Range (0, 3)) {
			case 0:
				_message = "Crossbow Bolts, Awesome!.";
				break;

			case 1:
				_message = "Crossbow Bolts taken!.";
				break;

			case 2:
				_message = "Crossbow Bolts found.";
				break;
			}
			
			// Add To Inv
			Create_AddToInv("CrossbowAmmo");

		} else if (type == "Out of Ammos") {
			switch (Random.Range (0, 3)) {
			case 0:
				_message = "Out of Ammos!!!.";
				break;
				
			case 1:
				_message = "I need more ammos!.";
				break;
				
			case 2:
				_message = "No more Ammos!!!.";
				break;
			}

			
		} else if (type == "Blade not Sharp") {
			switch (Random.Range (0, 3)) {
			case 0:
				_message = "Its not sharp enough.";
				break;
				
			case 1:
				_message = "Blade needs Sharpening.";
				break;
				
			case 2:
				_message = "Blade is not Sharp enough.";
				break;
			}

			
		} else if (type == "Find a Weapon") {
			
			switch (Random.Range (0, 3)) {
			case 0:
				_message = "Look for a Weapon.";
				break;
				
			case 1:
				_message = "I need a Weapon.";
				break;
				
			case 2:
				_message = "Can't fire without a Weapon.";
				break;
			}
			
			
		} else if (type == "Get Weapon from Inventory") {
			
			switch (Random.Range (0, 3)) {
			case 0:
				_message = "Open Inventory and choose a Weapon.";
				break;
				
			case 1:
				_message = "Select a Weapon from the Inventory.";
				break;
				
			case 2:
				_message = "Choose a Weapon from Inventory.";
				break;
			}
			
			
		} else if (type == "Gold Taken from Zombie") {
			
			// This is the only branch that reads _amount: 25 gives "25 Gold taken." The icon uses
			// the same gold sprite whatever the amount.
			_message= _amount.ToString() + " Gold taken.";
			
			Create_AddToInv("Gold");

		} else if (type == "CrossAmmo PickedUp") {
			
			_message = "Crossbow Bolt Taken.";
			
			Create_AddToInv("CrossbowAmmo");
			
		} else if (type == "Cannnot Open Inventory when Attacked") {
			
			_message = "Cannot open inventory when attacked.";
		}

		else if (type == "Ammos Refilled") {
			_message = "Refilled Ammos.";
		}
		
		Show_Message (_message);
	}
	
	/// <summary>
	/// Needs objects named Inv_Btn and Canvas in the scene. The image starts 200 units right of the
	/// button at half scale. A key with no matching case leaves the Image with no sprite.
	/// </summary>
	public void Create_AddToInv(string img_Type)
	{
		// VECTOR3 INV POS
		GameObject InvPos = GameObject.Find ("Inv_Btn");
		Vector3 InvPosition = InvPos.transform.position;
		
		GameObject _addToInv_Image = new GameObject();
		// Parented first, with the world position set afterwards, so the start spot follows
		// Inv_Btn rather than the Canvas origin.
		_addToInv_Image.transform.SetParent(GameObject.Find("Canvas").transform, false);
		
		_addToInv_Image.tag = "AddToInv";
		_addToInv_Image.name = "AddToInv_Image";
		_addToInv_Image.transform.position = new Vector3 (InvPosition.x + 200, InvPosition.y, InvPosition.z);
		_addToInv_Image.transform.localScale = new Vector2(0.5f, 0.5f);
		
		_addToInv_Image.AddComponent<RectTransform> ();
		_addToInv_Image.AddComponent<Image> ();
		
		_addToInv_Image.GetComponent<Image> ().raycastTarget = false; // PREVENT USING ON IMAGE BYPASSING CANVAS
		
		switch (img_Type) {
		case "Gold":
			_addToInv_Image.GetComponent<Image>().sprite = gold_Sprt;
			break;
		case "FirstAid":
			_addToInv_Image.GetComponent<Image>().sprite = firstAid_Sprt;
			break;
		case "Food":
			_addToInv_Image.GetComponent<Image>().sprite = food_Sprt;
			break;
		case "Battery":
			_addToInv_Image.GetComponent<Image>().sprite = battery_Sprt;
			break;

		case "Handgun":
			_addToInv_Image.GetComponent<Image>().sprite = handgun_Sprt;
			break;
		case "Shotgun":
			_addToInv_Image.GetComponent<Image>().sprite = shotgun_Sprt;
			break;
		case "Magnum":
			_addToInv_Image.GetComponent<Image>().sprite = magnum_Sprt;
			break;
		case "Crossbow":
			_addToInv_Image.GetComponent<Image>().sprite = crossbow_Sprt;
			break;

		case "Knife":
			_addToInv_Image.GetComponent<Image>().sprite = knife_Sprt;
			break;
		case "Katana":
			_addToInv_Image.GetComponent<Image>().sprite = katana_Sprt;
			break;
		case "Machete":
			_addToInv_Image.GetComponent<Image>().sprite = machete_Sprt;
			break;
		case "Axe":
			_addToInv_Image.GetComponent<Image>().sprite = axe_Sprt;
			break;

		case "HandgunAmmo":
			_addToInv_Image.GetComponent<Image>().sprite = hangunAmmo_Sprt;
			break;
		case "ShotgunAmmo":
			_addToInv_Image.GetComponent<Image>().sprite = shotgunAmmo_Sprt;
			break;
		case "MagnumAmmo":
			_addToInv_Image.GetComponent<Image>().sprite = magnumAmmo_Sprt;
			break;
		case "CrossbowAmmo":
			_addToInv_Image.GetComponent<Image>().sprite = crossbowAmmo_Sprt;
			break;
			
		case "AxeAmmo":
			_addToInv_Image.GetComponent<Image>().sprite = axeAmmo_Sprt;
			break;
		case "KnifeAmmo":
			_addToInv_Image.GetComponent<Image>().sprite = knifeAmmo_Sprt;
			break;
		case "KatanaAmmo":
			_addToInv_Image.GetComponent<Image>().sprite = katanaAmmo_Sprt;
			break;
		case "MacheteAmmo":
			_addToInv_Image.GetComponent<Image>().sprite = macheteAmmo_Sprt;
			break;
		}
		
		// The coroutine receives the button object, not a copy of its position, so it reads the
		// button's current x on every step.
		StartCoroutine (Move_AddToInvImage(InvPos, _addToInv_Image));
	}
	
	IEnumerator Move_AddToInvImage(GameObject InvPos, GameObject _addToInv_Image)
	{
		// Each step moves the image moveAmnt * deltaTime / t_scale to the left and lowers alpha by
		// 0.005. At deltaTime 0.02 and t_scale 1 that is 1.6 units a step, so the 200-unit gap
		// takes 125 steps and alpha ends near 1 - 125 * 0.005 = 0.375.
		float moveAmnt = 80;
		
		// Ends once the image's x reaches or passes the button's x.
		while (_addToInv_Image.transform.position.x > InvPos.transform.position.x) {
			
			// UPDATE POSITION
			Vector3 AddInvPos = _addToInv_Image.transform.position;
			Vector3 newAddInvPos = new Vector3(AddInvPos.x - moveAmnt * Time.deltaTime/t_scale, AddInvPos.y, AddInvPos.z);
			_addToInv_Image.transform.position = newAddInvPos;
			
			// UPDATE ALPHA			
			float newAlpha = _addToInv_Image.GetComponent<Image>().color.a - 0.005f;
			// The colour is rebuilt as white with the new alpha, so it replaces any tint.
			_addToInv_Image.GetComponent<Image>().color = new Color(1, 1, 1, newAlpha);
			
			yield return new WaitForSeconds(0.01f * Time.deltaTime);
		}
		// Only this coroutine destroys the image; stopping it before this line would leave the
		// image on screen.
		Destroy (_addToInv_Image);
	}

	void Show_Message(string _message)
	{
		playerInfo_Txt.SetActive (true);
		playerInfo_Txt_Txt.text = string.Empty;
		playerInfo_Txt_Txt.text = _message;

		// Started by name so that Ready_Message can stop it by the same name.
		StartCoroutine("Reset_PlayerInfo");
	}

	IEnumerator Reset_PlayerInfo()
	{
		// The delay is 200 times the current frame time, so it varies with frame rate: at about 60
		// frames per second (deltaTime near 0.0167) it is about 3.3 seconds.
		yield return new WaitForSeconds (200 * Time.deltaTime);
		Deactivate_PlayerInfo ();
	}
	
	/// <summary>
	/// Shared by Start, by Hide_PlayerStatus_Btn("hide") and by the end of the timer.
	/// </summary>
	void Deactivate_PlayerInfo()
	{
		playerInfo_Txt_Txt.text = string.Empty;
		playerInfo_Txt.SetActive (false);
	}
}
