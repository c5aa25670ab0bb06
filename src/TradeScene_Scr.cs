/*
 * Runs a trade screen where the player exchanges gold for ammo, food and healthpacks with a trader
 * whose stock is rolled at random. Start copies the player's inventory and gold from the
 * SaveLoad_Scr on the same GameObject into working fields, rolls each item's stock and finds the
 * UI elements by name. Trade_ButtonPressed moves one unit at a time between trader stock and the
 * working fields, then refreshes every label. In the code shown, the results are written back only
 * when Video_Shown calls SaveGame. LoadNextMap then loads the scene named in PlayerPrefs under
 * "NowScene".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class TradeScene_Scr : MonoBehaviour
{
	/// <summary>
	/// Upper bound for the stock rolls in Start, so each item's maximum falls between 1 and this
	/// value.
	/// </summary>
	int maxAmounts;
	
	MainMenuAudio_Scr mainMenuAudio_Scr;

	GameObject watchVideo_Btn;
	GameObject continue_Btn;
	GameObject skip_Btn;
	GameObject notEnoughGold_Txt;

	/// <summary>
	/// Gold price of one unit of each item, charged on each purchase and refunded in full on each
	/// return.
	/// </summary>
	int HG_Cost, SG_Cost, MG_Cost, KAT_Cost, MACH_Cost, AXE_Cost, FOOD_Cost, Healthpack_Cost;

	/// <summary>
	/// _Available starts equal to _Max and moves between 0 and _Max. Because returns stop at _Max,
	/// the player can only give back units bought during this visit.
	/// </summary>
	int HGAmmo_Max, SGAmmo_Max, MGAmmo_Max, KATAmmo_Max, MACHAmmo_Max, AXEAmmo_Max, FOOD_Max, Healthpack_Max;
	int HGAmmo_Available, SGAmmo_Available, MGAmmo_Available, KATAmmo_Available, MACHAmmo_Available, AXEAmmo_Available;
	int FOOD_Available, Healthpack_Available;

	/// <summary>
	/// Working copies of the saved inventory, changed by trades and copied back only by SaveGame.
	/// ply_Food is a float because it mirrors plyHunger.
	/// </summary>
	int ply_HGAmmo, ply_SGAmmo, ply_MGAmmo, ply_KATAmmo, ply_MACHAmmo, ply_AXEAmmo;
	float ply_Food;
	int ply_Healthpack;
	/// <summary>
	/// ply_StartGold stays fixed as the reference for deciding whether any net purchase has been
	/// made, while ply_Gold changes with each trade.
	/// </summary>
	int ply_StartGold, ply_Gold;

	Text hGAmmo_Amount_Txt, sGAmmo_Amount_Txt, mGAmmo_Amount_Txt, katAmmo_Amount_Txt, machAmmo_Amount_Txt, axeAmmo_Amount_Txt;
	Text food_Amount_Txt, healthpack_Amount_Txt;
	Text hGAmmo_Player_Amt_Txt, sGAmmo_Player_Amt_Txt, mGAmmo_Player_Amt_Txt, katAmmo_Player_Amt_Txt, machAmmo_Player_Amt_Txt,
	axeAmmo_Player_Amt_Txt, food_Player_Amt_Txt, healthpack_Player_Amt_Txt;
	Text gold_Amt_Txt;

	/// <summary>
	/// Amount added to the player's item per unit bought. Food adds 100 per purchase and every
	/// other item adds 1.
	/// </summary>
	int hGAmmo_Give_Amnt, sGAmmo_Give_Amnt, mGAmmo_Give_Amnt, katAmmo_Give_Amnt, machAmmo_Give_Amnt, axeAmmo_Give_Amnt;
	float food_Give_Amnt;
	int health_Give_Amnt;
	


	void Start ()
	{
		// Must be set before the Random.Range calls below use it.
		maxAmounts = 100;

		// GameObject.Find only returns active objects, so these lookups run before the
		// SetActive(false) calls further down.
		mainMenuAudio_Scr = GameObject.Find ("MainMenu_Audio").GetComponent<MainMenuAudio_Scr> ();

		watchVideo_Btn = GameObject.Find ("WatchVideo_Btn");
		continue_Btn = GameObject.Find ("Continue_Btn");
		skip_Btn = GameObject.Find ("Skip_Btn");
		notEnoughGold_Txt = GameObject.Find ("NotEnoughGold_Txt");

		//Cost of items
		HG_Cost = 5;
		SG_Cost = 50;
		MG_Cost = 10;
		KAT_Cost = 10;
		MACH_Cost = 5;
		AXE_Cost = 20;
		FOOD_Cost = 100;
		Healthpack_Cost = 100;

		// Unity's integer Random.Range excludes its upper bound, so the +1 gives 1 to 100. For
		// example, a roll of 37 lets the player buy at most 37 units of handgun ammo.
		HGAmmo_Max = Random.Range(1, maxAmounts + 1);
		SGAmmo_Max = Random.Range(1, maxAmounts + 1);
		MGAmmo_Max = Random.Range(1, maxAmounts + 1);
		KATAmmo_Max = Random.Range(1, maxAmounts + 1);
		MACHAmmo_Max = Random.Range(1, maxAmounts + 1);
		AXEAmmo_Max = Random.Range(1, maxAmounts + 1);
		FOOD_Max = Random.Range(1, maxAmounts + 1);
		Healthpack_Max = Random.Range(1, maxAmounts + 1);

		HGAmmo_Available = HGAmmo_Max;
		SGAmmo_Available = SGAmmo_Max;
		MGAmmo_Available = MGAmmo_Max;
		KATAmmo_Available = KATAmmo_Max; 
		MACHAmmo_Available = MACHAmmo_Max;
		AXEAmmo_Available = AXEAmmo_Max;
		FOOD_Available = FOOD_Max;
		Healthpack_Available = Healthpack_Max;

		// Start fails here if there is no SaveLoad_Scr on this same GameObject.
		ply_HGAmmo = GetComponent<SaveLoad_Scr> ().Handgun_Ammo; 
		ply_SGAmmo = GetComponent<SaveLoad_Scr> ().Shotgun_Ammo;
		ply_MGAmmo = GetComponent<SaveLoad_Scr> ().Magnum_Ammo;
		ply_KATAmmo = GetComponent<SaveLoad_Scr> ().Katana_Ammo;
		ply_MACHAmmo = GetComponent<SaveLoad_Scr> ().Machete_Ammo;
		ply_AXEAmmo = GetComponent<SaveLoad_Scr> ().FireAxe_Ammo;

		ply_Food = GetComponent<SaveLoad_Scr> ().plyHunger;
		ply_Healthpack = GetComponent<SaveLoad_Scr> ().plyHealth;

		ply_StartGold = GetComponent<SaveLoad_Scr> ().plyCoins; 
		ply_Gold = ply_StartGold;

		// Trades
		hGAmmo_Amount_Txt = GameObject.Find ("HGAmmo_Amount_Txt").GetComponent<Text> (); 
		sGAmmo_Amount_Txt = GameObject.Find ("SGAmmo_Amount_Txt").GetComponent<Text> ();
		mGAmmo_Amount_Txt = GameObject.Find ("MGAmmo_Amount_Txt").GetComponent<Text> ();
		katAmmo_Amount_Txt = GameObject.Find ("KATAmmo_Amount_Txt").GetComponent<Text> ();
		machAmmo_Amount_Txt = GameObject.Find ("MACHAmmo_Amount_Txt").GetComponent<Text> ();
		axeAmmo_Amount_Txt = GameObject.Find ("AXEAmmo_Amount_Txt").GetComponent<Text> ();
		food_Amount_Txt = GameObject.Find ("Food_Amount_Txt").GetComponent<Text> ();
		healthpack_Amount_Txt = GameObject.Find ("HP_Amount_Txt").GetComponent<Text> ();

		hGAmmo_Player_Amt_Txt = GameObject.Find ("HGAmmo_Player_Amt_Txt").GetComponent<Text> (); 
		sGAmmo_Player_Amt_Txt = GameObject.Find ("SGAmmo_Player_Amt_Txt").GetComponent<Text> ();
		mGAmmo_Player_Amt_Txt = GameObject.Find ("MGAmmo_Player_Amt_Txt").GetComponent<Text> ();
		katAmmo_Player_Amt_Txt = GameObject.Find ("KATAmmo_Player_Amt_Txt").GetComponent<Text> ();
		machAmmo_Player_Amt_Txt = GameObject.Find ("MACHAmmo_Player_Amt_Txt").GetComponent<Text> ();
		axeAmmo_Player_Amt_Txt = GameObject.Find ("AXEAmmo_Player_Amt_Txt").GetComponent<Text> ();
		food_Player_Amt_Txt = GameObject.Find ("Food_Player_Amt_Txt").GetComponent<Text> ();
		healthpack_Player_Amt_Txt = GameObject.Find ("Healthpack_Player_Amt_Txt").GetComponent<Text> ();

		gold_Amt_Txt = GameObject.Find ("Gold_Amt_Txt").GetComponent<Text> ();

		hGAmmo_Give_Amnt = 1;
		sGAmmo_Give_Amnt = 1;
		mGAmmo_Give_Amnt = 1;
		katAmmo_Give_Amnt = 1;
		machAmmo_Give_Amnt = 1;
		axeAmmo_Give_Amnt = 1;
		food_Give_Amnt = 100;
		health_Give_Amnt = 1;
		
		Show_AllAmounts ();
		// The first child's Text of the video button is kept hidden here; only Video_Failed turns
		// it on.
		watchVideo_Btn.transform.GetChild (0).transform.GetComponent<Text> ().enabled = false;
		
		watchVideo_Btn.SetActive (false);
		continue_Btn.SetActive (false);
		notEnoughGold_Txt.SetActive (false);

		// Prices never change after Start, so the cost labels are filled once.
		SetUp_Cost ();

	}

	void SetUp_Cost()
	{
		GameObject.Find ("HGAmmo_Cost_Txt").GetComponent<Text> ().text = HG_Cost.ToString ();
		GameObject.Find ("SGAmmo_Cost_Txt").GetComponent<Text> ().text = SG_Cost.ToString ();
		GameObject.Find ("MGAmmo_Cost_Txt").GetComponent<Text> ().text = MG_Cost.ToString ();
		GameObject.Find ("KATAmmo_Cost_Txt").GetComponent<Text> ().text = KAT_Cost.ToString ();
		GameObject.Find ("MACHAmmo_Cost_Txt").GetComponent<Text> ().text = MACH_Cost.ToString ();
		GameObject.Find ("AXEAmmo_Cost_Txt").GetComponent<Text> ().text = AXE_Cost.ToString ();
		GameObject.Find ("Food_Cost_Txt").GetComponent<Text> ().text = FOOD_Cost.ToString ();
		GameObject.Find ("Healthpack_Cost_Txt").GetComponent<Text> ().text = Healthpack_Cost.ToString ();
	}

	/// <summary>
	/// Single handler for every trade button. Dec_Btn takes one unit from the trader and charges
	/// gold, and Inc_Btn gives a unit back and refunds its price.
	/// </summary>
	public void Trade_ButtonPressed ()
	{
		mainMenuAudio_Scr.PlaySound ("Click");

		// The clicked button is the current selection. The name of its grandparent picks the item,
		// so each button must sit two levels below an object named exactly like "HGAmmo" or
		// "FOOD".
		string buttonPressed = EventSystem.current.currentSelectedGameObject.name;
		string itemName = EventSystem.current.currentSelectedGameObject.transform.parent.transform.parent.name;

		if (buttonPressed == "Dec_Btn") 
		{
			// Decrease
			notEnoughGold_Txt.SetActive (false);

			switch (itemName) 
			{
			case "HGAmmo":

				// Gold is checked before stock. Without enough gold the warning shows even when
				// the trader has none left, and with enough gold but no stock nothing happens.
				if (ply_Gold >= HG_Cost) 
				{
					if (HGAmmo_Available > 0) 
					{
						ply_HGAmmo += hGAmmo_Give_Amnt;
						HGAmmo_Available--;
						// Example: with 20 gold, a price of 5 and 3 available, one press leaves
						// the player one more ammo, 2 available and 15 gold.
						ply_Gold -= HG_Cost;

						BuySquare_State (HGAmmo_Available, HGAmmo_Max, GameObject.Find ("HGAmmo_Player"));
					}
				} 
				else 
				{
					notEnoughGold_Txt.SetActive (true);
				}

				break;
				
			case "SGAmmo":

				if (ply_Gold >= SG_Cost) 
				{
					if (SGAmmo_Available > 0) 
					{
						ply_SGAmmo += sGAmmo_Give_Amnt;
						SGAmmo_Available--;
						ply_Gold -= SG_Cost;

						BuySquare_State (SGAmmo_Available, SGAmmo_Max, GameObject.Find ("SGAmmo_Player"));
					}
				} 
				else 
				{
					notEnoughGold_Txt.SetActive (true);
				}

				break;
				
			case "MGAmmo":

				if (ply_Gold >= MG_Cost) 
				{
					if (MGAmmo_Available > 0) 
					{
						ply_MGAmmo += mGAmmo_Give_Amnt;
						MGAmmo_Available--;
						ply_Gold -= MG_Cost;

						BuySquare_State (MGAmmo_Available, MGAmmo_Max, GameObject.Find ("MGAmmo_Player"));
					}
				} 
				else 
				{
					notEnoughGold_Txt.SetActive (true);
				}

				break;
				
			case "KATAmmo":

				if (ply_Gold >= KAT_Cost) 
				{
					if (KATAmmo_Available > 0) 
					{
						ply_KATAmmo += katAmmo_Give_Amnt;
						KATAmmo_Available--;
						ply_Gold -= KAT_Cost;

						BuySquare_State (KATAmmo_Available, KATAmmo_Max, GameObject.Find ("KATAmmo_Player"));
					}
				} 
				else 
				{
					notEnoughGold_Txt.SetActive (true);
				}

				break;
				
			case "MACHAmmo":

				if (ply_Gold >= MACH_Cost) 
				{
					if (MACHAmmo_Available > 0) 
					{
						ply_MACHAmmo += machAmmo_Give_Amnt;
						MACHAmmo_Available--;
						ply_Gold -= MACH_Cost;

						BuySquare_State (MACHAmmo_Available, MACHAmmo_Max, GameObject.Find ("MACHAmmo_Player"));
					}
				} 
				else 
				{
					notEnoughGold_Txt.SetActive (true);
				}

				break;
				
			case "AXEAmmo":

				if (ply_Gold >= AXE_Cost) 
				{
					if (AXEAmmo_Available > 0) 
					{
						ply_AXEAmmo += axeAmmo_Give_Amnt;
						AXEAmmo_Available--;
						ply_Gold -= AXE_Cost;

						BuySquare_State (AXEAmmo_Available, AXEAmmo_Max, GameObject.Find ("AXEAmmo_Player"));
					}
				} 
				else 
				{
					notEnoughGold_Txt.SetActive (true);
				}

				break;
				
			case "FOOD":

				if (ply_Gold >= FOOD_Cost) 
				{
					if (FOOD_Available > 0) 
					{
						// Adds 100 to the float hunger value per purchase, at a price of 100 gold.
						ply_Food += food_Give_Amnt;
						FOOD_Available--;
						ply_Gold -= FOOD_Cost;

						BuySquare_State (FOOD_Available, FOOD_Max, GameObject.Find ("Food_Player"));
					}
				} 
				else 
				{
					notEnoughGold_Txt.SetActive (true);
				}

				break;
				
			case "Healthpack":

				if (ply_Gold >= Healthpack_Cost) 
				{
					if (Healthpack_Available > 0) 
					{
						ply_Healthpack += health_Give_Amnt;
						Healthpack_Available--;
						ply_Gold -= Healthpack_Cost;

						BuySquare_State (Healthpack_Available, Healthpack_Max, GameObject.Find ("Healthpack_Player"));
					}
				} 
				else 
				{
					notEnoughGold_Txt.SetActive (true);
				}

				break;
			}
		} 
		else if (buttonPressed == "Inc_Btn") 
		{
			//Increase
			notEnoughGold_Txt.SetActive (false);

			switch (itemName) 
			{
				case "HGAmmo":

					// Allowed only while stock is below its rolled maximum, which means at least
					// one unit was bought this visit. As a result, the player's count never drops
					// below its value at Start.
					if (HGAmmo_Available < HGAmmo_Max) 
					{
						ply_HGAmmo -= hGAmmo_Give_Amnt;
						HGAmmo_Available++;
						// Full refund, so buying and then returning an item leaves gold unchanged.
						ply_Gold += HG_Cost;

						BuySquare_State (HGAmmo_Available, HGAmmo_Max, GameObject.Find ("HGAmmo_Player"));
					}

					break;
				
				case "SGAmmo":

					if (SGAmmo_Available < SGAmmo_Max) 
					{
						ply_SGAmmo -= sGAmmo_Give_Amnt;
						SGAmmo_Available++;
						ply_Gold += SG_Cost;

						BuySquare_State (SGAmmo_Available, SGAmmo_Max, GameObject.Find ("SGAmmo_Player"));
					}

					break;
				
				case "MGAmmo":

					if (MGAmmo_Available < MGAmmo_Max) 
					{
						ply_MGAmmo -= mGAmmo_Give_Amnt;
						MGAmmo_Available++;
						ply_Gold += MG_Cost;

						BuySquare_State (MGAmmo_Available, MGAmmo_Max, GameObject.Find ("MGAmmo_Player"));
					}

					break;
				
				case "KATAmmo":

					if (KATAmmo_Available < KATAmmo_Max) 
					{
						ply_KATAmmo -= katAmmo_Give_Amnt;
						KATAmmo_Available++;
						ply_Gold += KAT_Cost;

						BuySquare_State (KATAmmo_Available, KATAmmo_Max, GameObject.Find ("KATAmmo_Player"));
					}

					break;
				
				case "MACHAmmo":

					if (MACHAmmo_Available < MACHAmmo_Max) 
					{
						ply_MACHAmmo -= machAmmo_Give_Amnt;
						MACHAmmo_Available++;
						ply_Gold += MACH_Cost;

						BuySquare_State (MACHAmmo_Available, MACHAmmo_Max, GameObject.Find ("MACHAmmo_Player"));
					}

					break;
				
				case "AXEAmmo":

					if (AXEAmmo_Available < AXEAmmo_Max) 
					{
						ply_AXEAmmo -= axeAmmo_Give_Amnt;
						AXEAmmo_Available++;
						ply_Gold += AXE_Cost;

						BuySquare_State (AXEAmmo_Available, AXEAmmo_Max, GameObject.Find ("AXEAmmo_Player"));
					}

					break;
				
				case "FOOD":

					if (FOOD_Available < FOOD_Max) 
					{
						// Removes the same 100 that one food purchase added.
						ply_Food -= food_Give_Amnt;
						FOOD_Available++;
						ply_Gold += FOOD_Cost;

						BuySquare_State (FOOD_Available, FOOD_Max, GameObject.Find ("Food_Player"));
					}

					break;
				
				case "Healthpack":

					if (Healthpack_Available < Healthpack_Max) 
					{
						ply_Healthpack -= health_Give_Amnt;
						Healthpack_Available++;
						ply_Gold += Healthpack_Cost;

						BuySquare_State (Healthpack_Available, Healthpack_Max, GameObject.Find ("Healthpack_Player"));
					}

					break;
			}
		}

		// Any net spending shows the watch-video button and hides skip. Returning everything
		// brings gold back to the starting amount and reverses that. Gold cannot rise above the
		// start because refunds only follow purchases.
		if (ply_Gold < ply_StartGold) 
		{
			// The activeSelf checks make the toggles run only when the state changes, not on every
			// press.
			if (!watchVideo_Btn.activeSelf) 
			{
				watchVideo_Btn.SetActive (true);
				watchVideo_Btn.transform.GetChild (0).transform.GetComponent<Text> ().enabled = false;
				skip_Btn.SetActive (false);
			}
			
		} 
		else if(ply_Gold == ply_StartGold)
		{
			if (watchVideo_Btn.activeSelf) 
			{
				watchVideo_Btn.transform.GetChild (0).transform.GetComponent<Text> ().enabled = false;
				watchVideo_Btn.SetActive (false);
				skip_Btn.SetActive (true);
			}
		}

		// Runs after every press, including presses that changed nothing.
		Show_AllAmounts ();
	}

	/// <summary>
	/// Marks an item's player slot. While at least one unit is bought, a copy of the scene object
	/// "Buy_Square" sits under the slot's first child, and it is destroyed once all units are
	/// returned.
	/// </summary>
	void BuySquare_State (int itemAvailable, int itemMax, GameObject gameObj)
	{
		if (itemAvailable < itemMax) 
		{
			// The childCount check stops repeat purchases from stacking extra squares.
			if (gameObj.transform.GetChild (0).transform.childCount == 0) 
			{
				// Clones the "Buy_Square" template found in the scene, so that template must be
				// active for Find to return it.
				GameObject buySqr_Inst = Instantiate (GameObject.Find ("Buy_Square"));
				buySqr_Inst.transform.SetParent (gameObj.transform.GetChild (0).transform, false);
				// Copies scale from the slot and position from its first child so the clone lines
				// up with the slot.
				buySqr_Inst.transform.localScale = gameObj.transform.localScale;
				buySqr_Inst.name = "buySquareClone";
				buySqr_Inst.transform.position = gameObj.transform.GetChild (0).transform.position;
			}
		} 
		else if (itemAvailable == itemMax) 
		{
			// Reached only when a return brings stock back to its maximum. The previous purchase
			// lowered stock below the maximum and created the square, so a child exists to
			// destroy.
			Destroy (gameObj.transform.GetChild (0).transform.GetChild (0).gameObject);
		}
	}

	/// <summary>
	/// Writes trader stock, player counts and gold to their labels, with food shown to one decimal
	/// through "F1".
	/// </summary>
	void Show_AllAmounts ()
	{
		hGAmmo_Amount_Txt.text = HGAmmo_Available.ToString ();
		sGAmmo_Amount_Txt.text = SGAmmo_Available.ToString ();
		mGAmmo_Amount_Txt.text = MGAmmo_Available.ToString ();
		katAmmo_Amount_Txt.text = KATAmmo_Available.ToString ();
		machAmmo_Amount_Txt.text = MACHAmmo_Available.ToString ();
		axeAmmo_Amount_Txt.text = AXEAmmo_Available.ToString ();
		food_Amount_Txt.text = FOOD_Available.ToString ();
		healthpack_Amount_Txt.text = Healthpack_Available.ToString ();

		hGAmmo_Player_Amt_Txt.text = ply_HGAmmo.ToString ();
		sGAmmo_Player_Amt_Txt.text = ply_SGAmmo.ToString ();
		mGAmmo_Player_Amt_Txt.text = ply_MGAmmo.ToString ();
		katAmmo_Player_Amt_Txt.text = ply_KATAmmo.ToString ();
		machAmmo_Player_Amt_Txt.text = ply_MACHAmmo.ToString ();
		axeAmmo_Player_Amt_Txt.text = ply_AXEAmmo.ToString ();
		food_Player_Amt_Txt.text = ply_Food.ToString ("F1");
		healthpack_Player_Amt_Txt.text = ply_Healthpack.ToString ();
		gold_Amt_Txt.text = ply_Gold.ToString ();
	}

	/// <summary>
	/// Hides skip so the player cannot leave while the ad plays. The ad itself comes from
	/// UnityAds_Scr on this GameObject.
	/// </summary>
	public void WatchVideoPressed()
	{
		skip_Btn.SetActive (false);
		GetComponent<UnityAds_Scr> ().ShowRewardedAd ();
	}

	/// <summary>
	/// Saves the trade results, then removes the trading UI, leaving only the continue button moved
	/// to "ScreenCenterPos".
	/// </summary>
	public void Video_Shown()
	{
		SaveGame ();

		watchVideo_Btn.transform.GetChild (0).transform.GetComponent<Text> ().enabled = false;
		watchVideo_Btn.SetActive (false);
		skip_Btn.SetActive (false);

		continue_Btn.SetActive (true);
		continue_Btn.transform.position = GameObject.Find("ScreenCenterPos").transform.position;
		skip_Btn.SetActive (false);

		// Each of these lookups needs its object to still be active. After SetActive(false) they
		// can no longer be found by name.
		GameObject.Find ("TradeButtons").SetActive (false);
		GameObject.Find ("Gold_Player").SetActive (false);
		GameObject.Find ("Player_Image").SetActive (false);
		GameObject.Find ("Tradesmen_Image").SetActive (false);
		GameObject.Find ("PlayerInv").SetActive (false);
		GameObject.Find ("TradeTitle_Txt").SetActive (false);

		// BorderLines is destroyed rather than hidden.
		Destroy (GameObject.Find ("BorderLines"));
	}

	/// <summary>
	/// Brings back the watch-video button with its child text visible and restores skip. Trades
	/// stay unsaved, so the player can try again or leave.
	/// </summary>
	public void Video_Failed()
	{
		watchVideo_Btn.SetActive (true);
		watchVideo_Btn.transform.GetChild (0).transform.GetComponent<Text> ().enabled = true;
		skip_Btn.SetActive (true);
	}

	/// <summary>
	/// Copies every working value into SaveLoad_Scr and calls Save. In the code shown, this is the
	/// only place trades are persisted.
	/// </summary>
	void SaveGame()
	{
		SaveLoad_Scr saveLoad = GetComponent<SaveLoad_Scr>();

		saveLoad.Handgun_Ammo = ply_HGAmmo;
		saveLoad.Shotgun_Ammo = ply_SGAmmo;
		saveLoad.Magnum_Ammo = ply_MGAmmo;
		saveLoad.Katana_Ammo = ply_KATAmmo;
		saveLoad.Machete_Ammo = ply_MACHAmmo;
		saveLoad.FireAxe_Ammo = ply_AXEAmmo;
		saveLoad.plyHunger = ply_Food;
		saveLoad.plyHealth = ply_Healthpack;
		saveLoad.plyCoins = ply_Gold;
		// Set to 10 on every save made from this screen.
		saveLoad.videoCounter = 10;
		
		saveLoad.Save();
	}
	
	/// <summary>
	/// Instantiates the "1_Gui/LoadingScreen" prefab from Resources under "Canvas" before starting
	/// the load, so it shows during the scene change.
	/// </summary>
	public void LoadNextMap()
	{
		GameObject loadImage = Instantiate(Resources.Load("1_Gui/LoadingScreen")) as GameObject;
		GameObject canvas = GameObject.Find("Canvas");
		loadImage.transform.SetParent(canvas.transform, false);
		// Places the loading screen at half the screen width and height, in pixels.
		loadImage.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		
		// The scene name comes from PlayerPrefs, so "NowScene" must hold a scene name that is in
		// the build.
		SceneManager.LoadScene(PlayerPrefs.GetString("NowScene"));
	}
}
