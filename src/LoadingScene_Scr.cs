/*
 * Picks the level to play and shows it on a loading screen before switching scenes. Start checks
 * for a save file in the persistent data folder. If one exists, SetUpAtStart reads the stored
 * level into goToLevel; otherwise level 1 is used. SetUpScene_Details then writes that level's
 * title and its position out of 72 into two named UI texts, and starts the GoToLevel coroutine,
 * which loads the level's scene after a delay. goToLevel is the state these steps share.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine.Purchasing;

public class LoadingScene_Scr : MonoBehaviour
{
	/// <summary>
	/// Level number to load, counted from 1; the title, the counter text and the scene name all
	/// follow it.
	/// </summary>
	int goToLevel;

	/// <summary>
	/// With no save file nothing is deserialized and play starts at level 1.
	/// </summary>
	void Start()
	{
		if( File.Exists( (Application.persistentDataPath + "/" + "Garbage" + ".prt") ) ){ SetUpAtStart(); }
		else{ goToLevel = 1; }
		SetUpScene_Details( goToLevel );
	}

	/// <summary>
	/// Reads goToLevel from the save written with BinaryFormatter; the root object must be a
	/// Tutorial_Manager, whose loc field holds the level to resume.
	/// </summary>
	void SetUpAtStart()
	{
		if( File.Exists( (Application.persistentDataPath + "/" + "Garbage" + ".prt") ) )
		{
			var bf_Sys = new BinaryFormatter();
			// FileMode.Open requires the file to exist, which the check just above covers.
			var file_Sys = File.Open((Application.persistentDataPath + "/" + "Garbage" + ".prt"), FileMode.Open);

			// A save that can't be read starts at level 1, as with none; the file is closed either way
			try
			{
				var data_Sys = (Tutorial_Manager)bf_Sys.Deserialize(file_Sys);
				// loc is used as stored, with no range check, so a value such as 0 or 80 passes
				// through to the title switch and the scene name.
				goToLevel = data_Sys.loc;
			}
			catch( SerializationException ){ goToLevel = 1; }
			finally{ file_Sys.Close(); }
		}
	}

	/// <summary>
	/// Fills the loading screen's texts from the goToLevel field, then starts the delayed scene
	/// load; Start passes that same value as _nowLevel.
	/// </summary>
	void SetUpScene_Details( int _nowLevel )
	{
		string tempLevTxt = string.Empty;
		// Each case maps one level number to its title, and a number with no case leaves the title
		// empty. Adding a level means a case here, a matching MapN scene and a new total in the
		// counter below.
		switch( goToLevel )
		{
			case 1: tempLevTxt = "AWAKENING"; break;
			case 2: tempLevTxt = "ALL ALONE"; break;
			case 3: tempLevTxt = "INTO THE WOODS"; break;
			case 4: tempLevTxt = "ABANDONED STORAGE"; break;
			case 5: tempLevTxt = "THE FARM"; break;
			case 6: tempLevTxt = "OLD GRAVEYARD"; break;
			case 7: tempLevTxt = "LITTLE CHURCH"; break;
			case 8: tempLevTxt = "MUTILATION"; break;
			case 9: tempLevTxt = "WAREHOUSE"; break;
			case 10: tempLevTxt = "THE NARROW PATH"; break;
			case 11: tempLevTxt = "AUTUMN FIELDS 1"; break;
			case 12: tempLevTxt = "AUTUMN FIELDS 2"; break;
			case 13: tempLevTxt = "ROCKSTONE PEAK"; break;
			case 14: tempLevTxt = "HERMITS LAND"; break;
			case 15: tempLevTxt = "JUNKYARD 1"; break;
			case 16: tempLevTxt = "JUNKYARD 2"; break;
			case 17: tempLevTxt = "JAIL 1"; break;
			case 18: tempLevTxt = "JAIL 2"; break;
			case 19: tempLevTxt = "CONTAINER 1"; break;
			case 20: tempLevTxt = "CONTAINER 2"; break;
			case 21: tempLevTxt = "LOVERS HANGOUT"; break;
			case 22: tempLevTxt = "GEORGIA PARK"; break;
			case 23: tempLevTxt = "WOOD WORKS 1"; break;
			case 24: tempLevTxt = "WOOD WORKS 2"; break;
			case 25: tempLevTxt = "SUMMER TRIP"; break;
			case 26: tempLevTxt = "CAMPING GROUND 1"; break;
			case 27: tempLevTxt = "CAMPING GROUND 2"; break;
			case 28: tempLevTxt = "THE ROAD 1"; break;
			case 29: tempLevTxt = "THE ROAD 2"; break;
			case 30: tempLevTxt = "GAS STATION"; break;
			case 31: tempLevTxt = "THE ROAD 3"; break;
			case 32: tempLevTxt = "TRAILER PARK"; break;
			case 33: tempLevTxt = "THE ROAD 4"; break;
			case 34: tempLevTxt = "THE ROAD 5"; break;
			case 35: tempLevTxt = "TRAFFIC 1"; break;
			case 36: tempLevTxt = "TRAFFIC 2"; break;
			case 37: tempLevTxt = "TRAFFIC 3"; break;
			case 38: tempLevTxt = "RESTUARANT"; break;
			case 39: tempLevTxt = "TRAFFIC 4"; break;
			case 40: tempLevTxt = "ABANDONED HOUSE 1"; break;
			case 41: tempLevTxt = "TRAFFIC 5"; break;
			case 42: tempLevTxt = "ABANDONED HOUSE 2"; break;
			case 43: tempLevTxt = "TRAFFIC 6"; break;
			case 44: tempLevTxt = "GEORGIA TOWN"; break;
			case 45: tempLevTxt = "BANK"; break;
			case 46: tempLevTxt = "HANGOUT"; break;
			case 47: tempLevTxt = "SUPERMARKET"; break;
			case 48: tempLevTxt = "SECURED"; break;
			case 49: tempLevTxt = "GANG ZONE 1"; break;
			case 50: tempLevTxt = "GANG ZONE 2"; break;
			case 51: tempLevTxt = "TOLERANCE"; break;
			case 52: tempLevTxt = "MADNESS"; break;
			case 53: tempLevTxt = "STORAGE HOUSE"; break;
			case 54: tempLevTxt = "BIKERS BAR"; break;
			case 55: tempLevTxt = "GEORGIA LIBRARY"; break;
			case 56: tempLevTxt = "THE DAMNED"; break;
			case 57: tempLevTxt = "PUBLIC PARK"; break;
			case 58: tempLevTxt = "THE GARAGE"; break;
			case 59: tempLevTxt = "INFECTED HOSPITAL"; break;
			case 60: tempLevTxt = "THE 4 CORNERS"; break;
			case 61: tempLevTxt = "CONTAMINATION"; break;
			case 62: tempLevTxt = "ON THE EDGE"; break;
			case 63: tempLevTxt = "INFESTED OFFICE"; break;
			case 64: tempLevTxt = "UNSTOPPABLE"; break;
			case 65: tempLevTxt = "HUNTED"; break;
			case 66: tempLevTxt = "PANIC"; break;
			case 67: tempLevTxt = "NOBODYS HOME"; break;
			case 68: tempLevTxt = "ENDURANCE"; break;
			case 69: tempLevTxt = "INFESTED SCHOOL"; break;
			case 70: tempLevTxt = "BAD NEIGHBOURS"; break;
			case 71: tempLevTxt = "THE LEGEND"; break;
			case 72: tempLevTxt = "SANCTUARY"; break;
		}
		// Needs objects named LevelTitle_Txt and Level_Txt with Text components in the scene;
		// GameObject.Find searches active objects only.
		GameObject.Find("LevelTitle_Txt").GetComponent<Text>().text = tempLevTxt;

		// For level 5 this shows "Level 5/72"; the total is fixed in code, not counted from the
		// switch.
		GameObject.Find("Level_Txt").GetComponent<Text>().text = "Level " + goToLevel.ToString() + "/" + 72;

		StartCoroutine( GoToLevel() );
	}

	/// <summary>
	/// Waits 4 seconds of scaled game time so the title can be read, then loads "Map5" for level 5;
	/// a scene with that name must be in the build settings.
	/// </summary>
	IEnumerator GoToLevel()
	{
		yield return new WaitForSeconds(4f);
		SceneManager.LoadScene( ("Map" + goToLevel.ToString()) );
	}
}
