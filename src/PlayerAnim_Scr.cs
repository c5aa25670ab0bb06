/*
 * Shows the player's pose by keeping one of 34 named model objects active. ChangeAnimation picks
 * the object for a weapon and frame, Deactivate_OtherAnims switches on only that one, and the
 * chosen model is snapped to PlayerSpawnPos and parented to the player. Frame 3 starts
 * Reset_AfterFire, which waits briefly and plays a weapon sound. If FireBtn_Scr still holds the
 * same weapon, it returns to frame 1 through ResetAnimation. Start must run before any
 * ChangeAnimation call, because it fills the array and the references.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerAnim_Scr : MonoBehaviour {

	AudioWeap_Scr audioWeap_Scr;
	AudioEffects_Scr audioEffects_Scr;

	/// <summary>
	/// Models are parented to this object, and its FireBtn_Scr holds the current weapon name.
	/// </summary>
	GameObject player; //the actual player
	/// <summary>
	/// Models are moved to this object's position and rotation before being parented to player.
	/// </summary>
	GameObject playerSpawnPos;

		//Player objects
		GameObject[] playerModel;


	void Start () {
		audioWeap_Scr = GameObject.Find ("Audio_Weapons").GetComponent<AudioWeap_Scr> ();
		audioEffects_Scr = GameObject.Find ("Audio_Effects").GetComponent<AudioEffects_Scr> ();
		player = GameObject.Find ("Player");
		playerSpawnPos = GameObject.Find ("PlayerSpawnPos");

		// Indices 0–9 hold poses without weapons. From 10 on, each weapon takes three frames in a
		// row, in the order Handgun, Magnum, Shotgun, Crossbow, Knife, Katana, Axe, Machete. So
		// index = 10 + 3 × weapon order + frame − 1, e.g. Crossbow frame 2 → 10 + 9 + 1 = 20.
		playerModel = new GameObject[34];
		// GameObject.Find sees only active objects, so every model must be active when Start runs;
		// DisableAtStart is called only after the array is filled.
		playerModel [0] = GameObject.Find ("P1_Idle");
		playerModel [1] = GameObject.Find ("P1_Dead");
		playerModel [2] = GameObject.Find ("P1_Bend");
		playerModel [3] = GameObject.Find ("P1_Sleep");
		playerModel [4] = GameObject.Find ("P1_Open");
		playerModel [5] = GameObject.Find ("P1_Hold");
		playerModel [6] = GameObject.Find ("P1_Plant");
		playerModel [7] = GameObject.Find ("P1_Hammer1");
		playerModel [8] = GameObject.Find ("P1_Hammer2");
		playerModel [9] = GameObject.Find ("P1_Hammer3");
		playerModel [10] = GameObject.Find ("P1_Handgun1");
		playerModel [11] = GameObject.Find ("P1_Handgun2");
		playerModel [12] = GameObject.Find ("P1_Handgun3");
		playerModel [13] = GameObject.Find ("P1_Magnum1");
		playerModel [14] = GameObject.Find ("P1_Magnum2");
		playerModel [15] = GameObject.Find ("P1_Magnum3");
		playerModel [16] = GameObject.Find ("P1_Shotgun1");
		playerModel [17] = GameObject.Find ("P1_Shotgun2");
		playerModel [18] = GameObject.Find ("P1_Shotgun3");
		playerModel [19] = GameObject.Find ("P1_Crossbow1");
		playerModel [20] = GameObject.Find ("P1_Crossbow2");
		playerModel [21] = GameObject.Find ("P1_Crossbow3");
		playerModel [22] = GameObject.Find ("P1_Knife1");
		playerModel [23] = GameObject.Find ("P1_Knife2");
		playerModel [24] = GameObject.Find ("P1_Knife3");
		playerModel [25] = GameObject.Find ("P1_Katana1");
		playerModel [26] = GameObject.Find ("P1_Katana2");
		playerModel [27] = GameObject.Find ("P1_Katana3");
		playerModel [28] = GameObject.Find ("P1_Axe1");
		playerModel [29] = GameObject.Find ("P1_Axe2");
		playerModel [30] = GameObject.Find ("P1_Axe3");
		playerModel [31] = GameObject.Find ("P1_Machete1");
		playerModel [32] = GameObject.Find ("P1_Machete2");
		playerModel [33] = GameObject.Find ("P1_Machete3");


        // After this only P1_Idle is active; the Crossbow setup below then swaps it for
        // P1_Crossbow1.
        DisableAtStart();

        //SetUp
        GameObject.Find("Player").GetComponent<FireBtn_Scr>().holdingWeap = "Crossbow";
        ChangeAnimation("Crossbow", 1);

    }


	/// <summary>
	/// Keeps models by name match with index 0 and deactivates the rest; a null entry from a failed
	/// Find throws here.
	/// </summary>
	void DisableAtStart(){
		foreach (GameObject models in playerModel) {
			if (models.name != playerModel [0].name) {
				models.SetActive (false);
			}
		}
	}


	/// <summary>
	/// Frame 1 is the resting pose and frames 2 and 3 follow it; frame 3 also schedules the return
	/// to frame 1. An unknown weapon name or a frame outside 1–3 changes nothing. Each branch first
	/// makes its target the only active model, then positions and parents it.
	/// </summary>
	public void ChangeAnimation (string _weap, int frame){

		if (_weap == "Handgun") {

			// Handgun frames use indices 10–12.
			if (frame == 1) {
				// Activation goes by name, so the index used below must point at the same
				// P1_Handgun frame object.
				Deactivate_OtherAnims (_weap, frame);
				if (playerModel [10].transform.parent != player) {
					playerModel [10].transform.position = playerSpawnPos.transform.position;
					playerModel [10].transform.rotation = playerSpawnPos.transform.rotation;
					playerModel [10].transform.SetParent (player.transform);
				}


			} else if (frame == 2) {
				Deactivate_OtherAnims (_weap, frame);
				if (playerModel [11].transform.parent != player) {
					playerModel [11].transform.position = playerSpawnPos.transform.position;
					playerModel [11].transform.rotation = playerSpawnPos.transform.rotation;
					playerModel [11].transform.SetParent (player.transform);
				}


			} else if (frame == 3) {
				Deactivate_OtherAnims (_weap, frame);
				if (playerModel [12].transform.parent != player) {
					playerModel [12].transform.position = playerSpawnPos.transform.position;
					playerModel [12].transform.rotation = playerSpawnPos.transform.rotation;
					playerModel [12].transform.SetParent (player.transform);
				}
				// Frame 3 ends the sequence; the coroutine brings the weapon back to frame 1
				// later.
				StartCoroutine (Reset_AfterFire (_weap));
			}

		} else if (_weap == "Magnum") {

			// Magnum frames use indices 13–15.
			if (frame == 1) {
				Deactivate_OtherAnims (_weap, frame);
				if (playerModel [13].transform.parent != player) {
					playerModel [13].transform.position = playerSpawnPos.transform.position;
					playerModel [13].transform.rotation = playerSpawnPos.transform.rotation;
					playerModel [13].transform.SetParent (player.transform);
				}


			} else if (frame == 2) {
				Deactivate_OtherAnims (_weap, frame);
				if (playerModel [14].transform.parent != player) {
					playerModel [14].transform.position = playerSpawnPos.transform.position;
					playerModel [14].transform.rotation = playerSpawnPos.transform.rotation;
					playerModel [14].transform.SetParent (player.transform);
				}


			} else if (frame == 3) {
				Deactivate_OtherAnims (_weap, frame);
				if (playerModel [15].transform.parent != player) {
					playerModel [15].transform.position = playerSpawnPos.transform.position;
					playerModel [15].transform.rotation = playerSpawnPos.transform.rotation;
					playerModel [15].transform.SetParent (player.transform);
				}
				StartCoroutine (Reset_AfterFire (_weap));
			}

		} else if (_weap == "Shotgun") {

			// Shotgun frames use indices 16–18.
			if (frame == 1) {
				Deactivate_OtherAnims (_weap, frame);
				if (playerModel [16].transform.parent != player) {
					playerModel [16].transform.position = playerSpawnPos.transform.position;
					playerModel [16].transform.rotation = playerSpawnPos.transform.rotation;
					playerModel [16].transform.SetParent (player.transform);
				}


			} else if (frame == 2) {
				Deactivate_OtherAnims (_weap, frame);
				if (playerModel [17].transform.parent != player) {
					playerModel [17].transform.position = playerSpawnPos.transform.position;
					playerModel [17].transform.rotation = playerSpawnPos.transform.rotation;
					playerModel [17].transform.SetParent (player.transform);
				}


			} else if (frame == 3) {
				Deactivate_OtherAnims (_weap, frame);
				if (playerModel [18].transform.parent != player) {
					playerModel [18].transform.position = playerSpawnPos.transform.position;
					playerModel [18].transform.rotation = playerSpawnPos.transform.rotation;
					playerModel [18].transform.SetParent (player.transform);
				}
				// Shotgun frame 3 leads to the GunReload1 sound in Reset_AfterFire.
				StartCoroutine (Reset_AfterFire (_weap));
			}

		} else if (_weap == "Crossbow") {

			// Crossbow frames use indices 19–21; frame 1 is also the pose set at Start.
			if (frame == 1) {
				Deactivate_OtherAnims (_weap, frame);
				if (playerModel [19].transform.parent != player) {
					playerModel [19].transform.position = playerSpawnPos.transform.position;
					playerModel [19].transform.rotation = playerSpawnPos.transform.rotation;
					playerModel [19].transform.SetParent (player.transform);
				}


			} else if (frame == 2) {
				Deactivate_OtherAnims (_weap, frame);
				if (playerModel [20].transform.parent != player) {
					playerModel [20].transform.position = playerSpawnPos.transform.position;
					playerModel [20].transform.rotation = playerSpawnPos.transform.rotation;
					playerModel [20].transform.SetParent (player.transform);
				}


			} else if (frame == 3) {
				Deactivate_OtherAnims (_weap, frame);
				if (playerModel [21].transform.parent != player) {
					playerModel [21].transform.position = playerSpawnPos.transform.position;
					playerModel [21].transform.rotation = playerSpawnPos.transform.rotation;
					playerModel [21].transform.SetParent (player.transform);
				}
				// Crossbow frame 3 leads to the CameraRotate effect in Reset_AfterFire before the
				// reset.
				StartCoroutine (Reset_AfterFire (_weap));
			}

		} else if (_weap == "Knife") {

			// Knife frames use indices 22–24.
			if (frame == 1) {
				Deactivate_OtherAnims (_weap, frame);
				if (playerModel [22].transform.parent != player) {
					playerModel [22].transform.position = playerSpawnPos.transform.position;
					playerModel [22].transform.rotation = playerSpawnPos.transform.rotation;
					playerModel [22].transform.SetParent (player.transform);
				}


			} else if (frame == 2) {
				Deactivate_OtherAnims (_weap, frame);
				if (playerModel [23].transform.parent != player) {
					playerModel [23].transform.position = playerSpawnPos.transform.position;
					playerModel [23].transform.rotation = playerSpawnPos.transform.rotation;
					playerModel [23].transform.SetParent (player.transform);
				}


			} else if (frame == 3) {
				Deactivate_OtherAnims (_weap, frame);
				if (playerModel [24].transform.parent != player) {
					playerModel [24].transform.position = playerSpawnPos.transform.position;
					playerModel [24].transform.rotation = playerSpawnPos.transform.rotation;
					playerModel [24].transform.SetParent (player.transform);
				}
				StartCoroutine (Reset_AfterFire (_weap));
			}

		} else if (_weap == "Katana") {

			// Katana frames use indices 25–27.
			if (frame == 1) {
				Deactivate_OtherAnims (_weap, frame);
				if (playerModel [25].transform.parent != player) {
					playerModel [25].transform.position = playerSpawnPos.transform.position;
					playerModel [25].transform.rotation = playerSpawnPos.transform.rotation;
					playerModel [25].transform.SetParent (player.transform);
				}


			} else if (frame == 2) {
				Deactivate_OtherAnims (_weap, frame);
				if (playerModel [26].transform.parent != player) {
					playerModel [26].transform.position = playerSpawnPos.transform.position;
					playerModel [26].transform.rotation = playerSpawnPos.transform.rotation;
					playerModel [26].transform.SetParent (player.transform);
				}


			} else if (frame == 3) {
				Deactivate_OtherAnims (_weap, frame);
				if (playerModel [27].transform.parent != player) {
					playerModel [27].transform.position = playerSpawnPos.transform.position;
					playerModel [27].transform.rotation = playerSpawnPos.transform.rotation;
					playerModel [27].transform.SetParent (player.transform);
				}
				StartCoroutine (Reset_AfterFire (_weap));
			}

		} else if (_weap == "Axe") {

			// Axe frames use indices 28–30.
			if (frame == 1) {
				Deactivate_OtherAnims (_weap, frame);
				if (playerModel [28].transform.parent != player) {
					playerModel [28].transform.position = playerSpawnPos.transform.position;
					playerModel [28].transform.rotation = playerSpawnPos.transform.rotation;
					playerModel [28].transform.SetParent (player.transform);
				}


			} else if (frame == 2) {
				Deactivate_OtherAnims (_weap, frame);
				if (playerModel [29].transform.parent != player) {
					playerModel [29].transform.position = playerSpawnPos.transform.position;
					playerModel [29].transform.rotation = playerSpawnPos.transform.rotation;
					playerModel [29].transform.SetParent (player.transform);
				}


			} else if (frame == 3) {
				Deactivate_OtherAnims (_weap, frame);
				if (playerModel [30].transform.parent != player) {
					playerModel [30].transform.position = playerSpawnPos.transform.position;
					playerModel [30].transform.rotation = playerSpawnPos.transform.rotation;
					playerModel [30].transform.SetParent (player.transform);
				}
				StartCoroutine (Reset_AfterFire (_weap));
			}

		} else if (_weap == "Machete") {

			// Machete frames use indices 31–33.
			if (frame == 1) {
				Deactivate_OtherAnims (_weap, frame);
				if (playerModel [31].transform.parent != player) {
					playerModel [31].transform.position = playerSpawnPos.transform.position;
					playerModel [31].transform.rotation = playerSpawnPos.transform.rotation;
					playerModel [31].transform.SetParent (player.transform);
				}


			} else if (frame == 2) {
				Deactivate_OtherAnims (_weap, frame);
				if (playerModel [32].transform.parent != player) {
					playerModel [32].transform.position = playerSpawnPos.transform.position;
					playerModel [32].transform.rotation = playerSpawnPos.transform.rotation;
					playerModel [32].transform.SetParent (player.transform);
				}


			} else if (frame == 3) {
				Deactivate_OtherAnims (_weap, frame);
				if (playerModel [33].transform.parent != player) {
					playerModel [33].transform.position = playerSpawnPos.transform.position;
					playerModel [33].transform.rotation = playerSpawnPos.transform.rotation;
					playerModel [33].transform.SetParent (player.transform);
				}
				StartCoroutine (Reset_AfterFire (_weap));
			}

		}
	}


	/// <summary>
	/// Each call runs on its own, so firing again before the wait ends starts a second coroutine,
	/// and both later try to reset.
	/// </summary>
	IEnumerator Reset_AfterFire(string weap){
		// The wait is 20 times the deltaTime of the frame the coroutine began in, in scaled
		// seconds: at 60 fps, about 20 × 0.0167 ≈ 0.33 s.
		yield return new WaitForSeconds (20f * Time.deltaTime);
		if (weap == "Shotgun") {
			audioWeap_Scr.PlayWeaponSound ("GunReload1");
		} else if (weap == "Crossbow") {
			audioEffects_Scr.PlayEffect("CameraRotate");
		}


		// Runs after the sound, whichever weapon it was, unless another weapon is held by now.
		if (weap == player.GetComponent<FireBtn_Scr> ().holdingWeap) {
			ResetAnimation (weap);
		}


	}

	/// <summary>
	/// Sends each of the eight weapon names to frame 1 and ignores any other name; it is public, so
	/// other scripts can call it.
	/// </summary>
	public void ResetAnimation(string weap){


		if (weap == "Handgun") {
			ChangeAnimation (weap, 1);
		} else if (weap == "Magnum") {
			ChangeAnimation (weap, 1);
		} else if (weap == "Shotgun") {
			ChangeAnimation (weap, 1);
		} else if (weap == "Crossbow") {
			ChangeAnimation (weap, 1);
		} else if (weap == "Knife") {
			ChangeAnimation (weap, 1);
		} else if (weap == "Katana") {
			ChangeAnimation (weap, 1);
		} else if (weap == "Axe") {
			ChangeAnimation (weap, 1);
		} else if (weap == "Machete") {
			ChangeAnimation (weap, 1);
		}
	}



	/// <summary>
	/// Builds the target name from weapon and frame, e.g. ("Axe", 2) → P1_Axe2. It then sets every
	/// model active or inactive by comparing names, so only the matching model stays on. If no name
	/// matches, all 34 end up inactive, including P1_Idle.
	/// </summary>
	void Deactivate_OtherAnims(string weap, int frame){

		foreach (GameObject models in playerModel) {
			if (models.name == "P1_" + weap + frame.ToString ()) {
				models.SetActive (true);
			} else {
				models.SetActive (false);
			}
		}


	}





}
