/*
 * Runs a passcode-gated developer page for the main menu. Start finds the passcode panel, the
 * debug panel and the passcode text, then hides both panels. Keypad buttons call DevPassClick to
 * build the entry, and a match on Enter opens the debug page and fills it from the save data. From
 * that page, GodMode_Pressed writes a fully stocked save and DeleteAll_Pressed removes save files
 * and PlayerPrefs keys; each then redraws the page. MapKeyPressed edits a map-number field that
 * sets mapLevel, which is shared with GodMode_Pressed and reset by DeleteAll_Pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Collections.Generic;

public class Debug_Btn_Scr : MonoBehaviour 
{

	/// <summary>
	/// The entry must equal this value's decimal ToString form exactly, and that form must fit
	/// within the 15-character cap that CheckTextLength enforces.
	/// </summary>
	long password;
	GameObject devEnterPassword;
	GameObject allDebugButtons;
	Text devPassText;
	/// <summary>
	/// Map written into the next god-mode save. It starts at 1, is changed by ChangeMap or a valid
	/// number in GodMode_Pressed, and is reset to 1 by DeleteAll_Pressed.
	/// </summary>
	int mapLevel;

	void Start ()
	{
		// Start sets every field before any button handler can run. GameObject.Find returns only
		// active objects, so these three must be active when the scene starts and are hidden only
		// afterwards.
		password = 771977197719L;

		devEnterPassword = GameObject.Find ("DevEnterPassword");
		allDebugButtons = GameObject.Find ("AllDebugButtons");

		devPassText = GameObject.Find ("DevPass_Txt").GetComponent<Text> ();
		devPassText.text = string.Empty;

		mapLevel = 1;

		devEnterPassword.SetActive (false);
		allDebugButtons.SetActive (false);

	}
	
	public void Show_Hide_DebugButtons (string show_frame)
	{
	
		if (show_frame == "ShowDevPassWord") 
		{
			// Integer division centres the panel in pixel coordinates: a 1920x1080 screen gives
			// (960, 540), and a width of 1081 also gives 540.
			devEnterPassword.transform.position = new Vector3 (Screen.width / 2, Screen.height / 2, 0);
			devEnterPassword.SetActive (true);
		} 
		else if (show_frame == "HideDevPassWord") 
		{
			devEnterPassword.SetActive (false);
		}

		else if (show_frame == "ShowDevPage") 
		{
			// The page is activated before it is moved and before CheckPass refreshes its status,
			// because GameObject.Find skips inactive objects.
			allDebugButtons.SetActive (true);
			devEnterPassword.SetActive (false);
			allDebugButtons.transform.position = new Vector3 (Screen.width / 2, Screen.height / 2, 0);
		} 
		else if (show_frame == "HideDevPage") 
		{
			allDebugButtons.SetActive (false);
		}
		
	}

	/// <summary>
	/// Receives a key name from the keypad buttons. Any name not listed below is ignored.
	/// </summary>
	public void DevPassClick (string _btnType)
	{
		switch (_btnType)
		{
        case "1" :
				// Each digit case is the same: the digit is appended only while the entry is under
				// 15 characters, so the entry can never pass 15.
				if (CheckTextLength())
				{
					devPassText.text += _btnType;
				}
			break;

        case "2" :
				if (CheckTextLength())
				{
					devPassText.text += _btnType;
				}
			break;
			
		case "3" :
				if (CheckTextLength())
				{
					devPassText.text += _btnType;
				}
			break;
			
		case "4" :
				if (CheckTextLength())
				{
					devPassText.text += _btnType;
				}
			break;
			
		case "5" :
				if (CheckTextLength())
				{
					devPassText.text += _btnType;
				}
			break;
			
		case "6" :
				if (CheckTextLength())
				{
					devPassText.text += _btnType;
				}
			break;
			
		case "7" :
				if (CheckTextLength())
				{
					devPassText.text += _btnType;
				}
			break;
			
		case "8" :
				if (CheckTextLength())
				{
					devPassText.text += _btnType;
				}
			break;
			
		case "9" :
				if (CheckTextLength())
				{
					devPassText.text += _btnType;
				}
			break;
			
		case "0" :
				if (CheckTextLength())
				{
					devPassText.text += _btnType;
				}
			break;
			
		case "deleteBack" :
				DeleteBackSpacePass();
			break;
			
		case "refreshAll" :
				RefreshAllPass();
			break;
			
		case "Enter" :
				CheckPass();
			break;

		case "ClosePassCheck" :
				ClosePassCheck ();
			break;
		}
	}


	/// <summary>
	/// True only when the entry holds fewer than 15 characters; at 15 or more, digit keys are
	/// ignored.
	/// </summary>
	bool CheckTextLength()
	{
		bool can_Enter = false;
		
		if (devPassText.text.Length < 15)
		{
			can_Enter = true;
		}
		
		return can_Enter;
	}
	
	void RefreshAllPass()
	{
		devPassText.text = string.Empty;
	}
	
	void DeleteBackSpacePass()
	{
		// Backspace on an empty entry does nothing.
		if (devPassText.text.Length > 0)
		{
			devPassText.text = devPassText.text.Remove (devPassText.text.Length - 1);
		}
	}
	
	void CheckPass ()
	{
		// A plain string comparison, so an entry with an extra leading zero fails. A wrong entry
		// changes nothing and stays in the field for editing.
		if (devPassText.text == password.ToString ())
		{
			// The page is shown before its status is filled, so its objects are active when they
			// are looked up.
			Show_Hide_DebugButtons ("ShowDevPage");
			Show_DeveloperPage_Status ();
		}
	}

	void ClosePassCheck ()
	{
		// Both panels are hidden before the main menu is told to close the developer view and
		// check for save files again.
		Show_Hide_DebugButtons ("HideDevPassWord");
		Show_Hide_DebugButtons ("HideDevPage");

		GameObject.Find ("MainMenu_Manager").GetComponent<MainMenu_Scr> ().DeveloperClose();
		GameObject.Find ("MainMenu_Manager").GetComponent<MainMenu_Scr> ().Check_IfHasSaveFiles ();
	}

	/// <summary>
	/// Fills the status page from three sources: Garbage.prt for the map, gold, owned weapons and
	/// ammo counts, CanDelete.prt for a single tick, and the "Tut" PlayerPrefs key for another.
	/// </summary>
	void Show_DeveloperPage_Status ()
	{
		Image NormalSave_Img = GameObject.Find ("NormalSaveBlock").transform.Find ("CorrectBlock").transform.GetComponent<Image> ();

		if (File.Exists (Application.persistentDataPath + "/Garbage.prt")) 
		{
			NormalSave_Img.enabled = true;

			// If Deserialize throws, the finally block closes the file and the exception leaves
			// this method, so none of the page below is updated.
			BinaryFormatter bf = new BinaryFormatter ();
			FileStream file = File.Open (Application.persistentDataPath + "/Garbage.prt", FileMode.Open);
			// The file is closed even when it can't be read.
			Tutorial_Manager data;
			try { data = (Tutorial_Manager)bf.Deserialize (file); }
			finally { file.Close (); }

			// Each weapon below follows one pattern: an owned weapon ticks its CorrectBlock image
			// and shows its ammo count, and an unowned one clears the tick and shows "0" whatever
			// ammo the save holds.
			GameObject.Find ("Dev_Map_Txt").GetComponent<Text> ().text = "MAP : " + data.loc.ToString ();

			if (data.ply_has_Handgun) 
			{
				GameObject.Find ("HandgunBlock").transform.Find ("CorrectBlock").transform.GetComponent<Image> ().enabled = true;
				GameObject.Find ("HandgunAmmo_Txt").GetComponent<Text> ().text = data.ply_Handgun_Ammos.ToString ();
			}
			else
			{
				GameObject.Find ("HandgunBlock").transform.Find ("CorrectBlock").transform.GetComponent<Image> ().enabled = false;
				GameObject.Find ("HandgunAmmo_Txt").GetComponent<Text> ().text = "0";
			}

			if (data.ply_has_Shotgun) 
			{
				GameObject.Find ("ShotgunBlock").transform.Find ("CorrectBlock").transform.GetComponent<Image> ().enabled = true;
				GameObject.Find ("ShotgunAmmo_Txt").GetComponent<Text> ().text = data.ply_Shotgun_Ammos.ToString ();
			}
			else
			{
				GameObject.Find ("ShotgunBlock").transform.Find ("CorrectBlock").transform.GetComponent<Image> ().enabled = false;
				GameObject.Find ("ShotgunAmmo_Txt").GetComponent<Text> ().text = "0";
			}

			if (data.ply_has_Magnum) 
			{
				GameObject.Find ("MagnumBlock").transform.Find ("CorrectBlock").transform.GetComponent<Image> ().enabled = true;
				GameObject.Find ("MagnumAmmo_Txt").GetComponent<Text> ().text = data.ply_Magnum_Ammos.ToString ();
			}
			else
			{
				GameObject.Find ("MagnumBlock").transform.Find ("CorrectBlock").transform.GetComponent<Image> ().enabled = false;
				GameObject.Find ("MagnumAmmo_Txt").GetComponent<Text> ().text = "0";
			}

			if (data.ply_has_Crossbow) 
			{
				GameObject.Find ("CrossbowBlock").transform.Find ("CorrectBlock").transform.GetComponent<Image> ().enabled = true;
				GameObject.Find ("CrossbowAmmo_Txt").GetComponent<Text> ().text = data.ply_Crossbow_Ammos.ToString ();
			}
			else
			{
				GameObject.Find ("CrossbowBlock").transform.Find ("CorrectBlock").transform.GetComponent<Image> ().enabled = false;
				GameObject.Find ("CrossbowAmmo_Txt").GetComponent<Text> ().text = "0";
			}

			if (data.ply_has_Knife) 
			{
				GameObject.Find ("KnifeBlock").transform.Find ("CorrectBlock").transform.GetComponent<Image> ().enabled = true;
				GameObject.Find ("KnifeAmmo_Txt").GetComponent<Text> ().text = data.ply_Knife_Ammos.ToString ();
			}
			else
			{
				GameObject.Find ("KnifeBlock").transform.Find ("CorrectBlock").transform.GetComponent<Image> ().enabled = false;
				GameObject.Find ("KnifeAmmo_Txt").GetComponent<Text> ().text = "0";
			}

			if (data.ply_has_Axe) 
			{
				GameObject.Find ("AxeBlock").transform.Find ("CorrectBlock").transform.GetComponent<Image> ().enabled = true;
				GameObject.Find ("AxeAmmo_Txt").GetComponent<Text> ().text = data.ply_Axe_Ammos.ToString ();
			}
			else
			{
				GameObject.Find ("AxeBlock").transform.Find ("CorrectBlock").transform.GetComponent<Image> ().enabled = false;
				GameObject.Find ("AxeAmmo_Txt").GetComponent<Text> ().text = "0";
			}

			if (data.ply_has_Machete) 
			{
				GameObject.Find ("MacheteBlock").transform.Find ("CorrectBlock").transform.GetComponent<Image> ().enabled = true;
				GameObject.Find ("MacheteAmmo_Txt").GetComponent<Text> ().text = data.ply_Machete_Ammos.ToString ();
			}
			else
			{
				GameObject.Find ("MacheteBlock").transform.Find ("CorrectBlock").transform.GetComponent<Image> ().enabled = false;
				GameObject.Find ("MacheteAmmo_Txt").GetComponent<Text> ().text = "0";
			}

			if (data.ply_has_Katana) 
			{
				GameObject.Find ("KatanaBlock").transform.Find ("CorrectBlock").transform.GetComponent<Image> ().enabled = true;
				GameObject.Find ("KatanaAmmo_Txt").GetComponent<Text> ().text = data.ply_Katana_Ammos.ToString ();
			}
			else
			{
				GameObject.Find ("KatanaBlock").transform.Find ("CorrectBlock").transform.GetComponent<Image> ().enabled = false;
				GameObject.Find ("KatanaAmmo_Txt").GetComponent<Text> ().text = "0";
			}

			GameObject.Find ("Dev_Gold_Txt").GetComponent<Text> ().text = "GOLD : " + data.ply_Gold.ToString ();

		}
		else
		{
			// With no save file, all weapon ticks are cleared and counts set to "0". The map and
			// gold texts are left as they were, which is why DeleteAll_Pressed resets them itself
			// before calling here.
			GameObject.Find ("HandgunBlock").transform.Find ("CorrectBlock").transform.GetComponent<Image> ().enabled = false;
			GameObject.Find ("ShotgunBlock").transform.Find ("CorrectBlock").transform.GetComponent<Image> ().enabled = false;
			GameObject.Find ("MagnumBlock").transform.Find ("CorrectBlock").transform.GetComponent<Image> ().enabled = false;
			GameObject.Find ("CrossbowBlock").transform.Find ("CorrectBlock").transform.GetComponent<Image> ().enabled = false;
			GameObject.Find ("KnifeBlock").transform.Find ("CorrectBlock").transform.GetComponent<Image> ().enabled = false;
			GameObject.Find ("MacheteBlock").transform.Find ("CorrectBlock").transform.GetComponent<Image> ().enabled = false;
			GameObject.Find ("KatanaBlock").transform.Find ("CorrectBlock").transform.GetComponent<Image> ().enabled = false;		
			GameObject.Find ("AxeBlock").transform.Find ("CorrectBlock").transform.GetComponent<Image> ().enabled = false;

			GameObject.Find ("HandgunAmmo_Txt").GetComponent<Text> ().text = "0";
			GameObject.Find ("ShotgunAmmo_Txt").GetComponent<Text> ().text = "0";
			GameObject.Find ("MagnumAmmo_Txt").GetComponent<Text> ().text = "0";
			GameObject.Find ("CrossbowAmmo_Txt").GetComponent<Text> ().text = "0";
			GameObject.Find ("KnifeAmmo_Txt").GetComponent<Text> ().text = "0";
			GameObject.Find ("MacheteAmmo_Txt").GetComponent<Text> ().text = "0";
			GameObject.Find ("KatanaAmmo_Txt").GetComponent<Text> ().text = "0";
			GameObject.Find ("AxeAmmo_Txt").GetComponent<Text> ().text = "0";


			NormalSave_Img.enabled = false;
		}

		Image IAPSave_Img = GameObject.Find ("IAPSaveBlock").transform.Find ("CorrectBlock").transform.GetComponent<Image> ();

		// Only the file's existence is checked; its contents are not read here.
		if (File.Exists (Application.persistentDataPath + "/CanDelete.prt")) 
		{
			IAPSave_Img.enabled = true;
		}
		else
			IAPSave_Img.enabled = false;

		Image TutSave_Img = GameObject.Find ("TutorialSaveBlock").transform.Find ("CorrectBlock").transform.GetComponent<Image> ();

		if (PlayerPrefs.HasKey ("Tut")) 
		{
			TutSave_Img.enabled = true;
		}
		else
			TutSave_Img.enabled = false;



	}

	/// <summary>
	/// File.Create replaces any existing Garbage.prt, so earlier progress in that file is lost.
	/// </summary>
	public void GodMode_Pressed()
	{
		// NORMAL -BUT- GOD MODE SAVE
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = File.Create(Application.persistentDataPath + "/Garbage.prt");
		Tutorial_Manager data = new Tutorial_Manager ();

		data.reward_Taken = false;

		Text currentNum = GameObject.Find ("DebugMapNumber_Txt").GetComponent<Text> ();
		int i_mapNumber;
		// A number typed in the map field becomes the new mapLevel. A blank or non-numeric field,
		// or one too long to fit an int, keeps the previous mapLevel, so after Start or a delete
		// with nothing typed the save starts on map 1.
		if (currentNum.text != string.Empty && int.TryParse (currentNum.text, out i_mapNumber)) 
		{
			mapLevel = i_mapNumber;
			data.loc = i_mapNumber;
		}
		
		data.loc = mapLevel;


		data.nowHoldingWeapon = "Handgun";						// CURRENT HELD WEAPON

		data.ply_has_Handgun = true;
		data.ply_has_Shotgun = true;
		data.ply_has_Magnum = true;
		data.ply_has_Crossbow = true;
		data.ply_has_Knife = true;	
		data.ply_has_Axe = true;
		data.ply_has_Machete = true;
		data.ply_has_Katana = true;					// WEAPONS YOU HAVE

		data.ply_Handgun_Ammos = 1000;
		data.ply_Shotgun_Ammos = 1000;
		data.ply_Magnum_Ammos = 1000;
		data.ply_Crossbow_Ammos = 1000;
		data.ply_Knife_Ammos = 1000;
		data.ply_Axe_Ammos = 1000;
		data.ply_Machete_Ammos = 1000;
		data.ply_Katana_Ammos = 1000;				// AMOUNT EACH WEAPON

		data.ply_Gold = 1000;
		data.DropGoldAmount = 0;
		data.ply_Health = 100;
		// The stream is closed only after Serialize returns.
		bf.Serialize (file, data);
		file.Close ();
		
		
		// An existing CanDelete.prt is kept as it is; a new one is written only when none exists.
		if (!File.Exists (Application.persistentDataPath + "/CanDelete.prt")) 
		{
			BinaryFormatter bf1 = new BinaryFormatter();
			FileStream file1 = File.Create(Application.persistentDataPath + "/CanDelete.prt");
			IAP_Save data1 = new IAP_Save ();
			
			data1.iAP_bought_Magnum = true;
			data1.iAP_bought_Shotgun = true;
			data1.iAP_bought_Katana = true;	
			data1.iAP_bought_Axe = true;	
			
			bf1.Serialize (file1, data1);
			file1.Close ();
		}
		
		
		
		// Existing "Tut" and "SkipVid" values are kept; only missing keys are created with 0.
		if (!PlayerPrefs.HasKey ("Tut")) 
		{
			PlayerPrefs.SetInt ("Tut", 0);
		}
		
		if (!PlayerPrefs.HasKey ("SkipVid")) 
		{
			PlayerPrefs.SetInt ("SkipVid", 0);
		}
		
		// Redraws the page so the new save shows at once.
		Show_DeveloperPage_Status ();
	}

	public void DeleteAll_Pressed()
	{
		// Each file and key is removed only if present, so pressing this twice causes no error.
		if (File.Exists (Application.persistentDataPath + "/Garbage.prt"))
			File.Delete (Application.persistentDataPath + "/Garbage.prt");
		if (File.Exists (Application.persistentDataPath + "/CanDelete.prt"))
			File.Delete (Application.persistentDataPath + "/CanDelete.prt");

		if (PlayerPrefs.HasKey ("Tut"))
			PlayerPrefs.DeleteKey ("Tut");
		
		if (PlayerPrefs.HasKey ("TransvGot"))
			PlayerPrefs.DeleteKey ("TransvGot");
		
		if (PlayerPrefs.HasKey ("SkipVid"))
			PlayerPrefs.DeleteKey ("SkipVid");

		// These texts are set here because the missing-file branch of Show_DeveloperPage_Status
		// does not touch them.
		mapLevel = 1;
		GameObject.Find ("Dev_Map_Txt").GetComponent<Text> ().text = "MAP : " + mapLevel;
		GameObject.Find ("Dev_Gold_Txt").GetComponent<Text> ().text = "GOLD : " + 0;

		Show_DeveloperPage_Status ();
	}

	/// <summary>
	/// Edits the map-number field: digits are appended with no length cap, "delete" drops the last
	/// character, "new" clears the field, and "ChangeMap" copies the field into mapLevel.
	/// </summary>
	public void MapKeyPressed (string _btn)
	{		
		if (!PlayerPrefs.HasKey ("SkipVid"))
		{
			PlayerPrefs.SetInt ("SkipVid", 0);
		}
		
		Text mapText = GameObject.Find ("DebugMapNumber_Txt").GetComponent<Text> ();
		// Clears the placeholder shown before the first key press, so the first digit replaces it
		// rather than being appended to it.
		if (mapText.text == "......") 
		{
			mapText.text = string.Empty;
		}
		
		int btn_Pressed;
		if (int.TryParse (_btn, out btn_Pressed)) 
		{
			// Only strings that parse as an int reach this line, and they are appended in parsed
			// form, so a key named "07" adds "7".
			mapText.text += btn_Pressed;
		} 
		else 
		{
			if (_btn == "delete") 
			{
				if (mapText.text.Length > 0) 
				{
					mapText.text = mapText.text.Remove (mapText.text.Length - 1);	
				}
			}
			
			if (_btn == "new") 
			{
				GameObject.Find ("DebugMapNumber_Txt").GetComponent<Text> ().text = string.Empty;
			}

			if (_btn == "ChangeMap")
			{
				string s = GameObject.Find ("DebugMapNumber_Txt").GetComponent<Text> ().text;
				int i;
				// A field too long for an int, or an empty one, fails the parse and leaves
				// mapLevel and the display unchanged. A valid number changes only mapLevel and the
				// display; the save file is not written until GodMode_Pressed.
				if (int.TryParse (s, out i))
				{
					mapLevel = i;
					GameObject.Find ("Dev_Map_Txt").GetComponent<Text> ().text = "MAP : " + mapLevel;
				}
			}


		}
	}
}
