/*
 * Spawns zombie clones from prefabs, drives them toward a destination with NavMesh agents, and
 * replaces each one when it is killed or reaches the player. Start loads 29 prefabs from Resources
 * into z_Zombies as inactive templates, then CreateZomb_OnLevel clones one at each spawn marker
 * and fills z_CloneZomb with the parallel ZombSpd and ZombLife arrays. Once StartMoving_Zombies is
 * called, Move_Zomb runs repeatedly, sending each agent to the destination at a speed that drops
 * while the player aims. Kill_Zomb and Kill_Respawn_Zomb put the new clone in the dead one's slot,
 * so the three arrays stay aligned by index.
 */
using UnityEngine;
using UnityEngine.AI;

public class Z_Controller : MonoBehaviour {

	/// <summary>
	/// Time.timeScale as read in Start; the repeat interval and the destroy delays below divide by
	/// it.
	/// </summary>
	private float t_Scale;

	private PlayerManager playerManager;
	private Manager_Scr manager_Scr;
	private FireBtn_Scr fireBtn_Scr;

	[Header ("ARRAYS")]
	public GameObject[] z_Spawns;
	public GameObject[] z_Zombies;
	/// <summary>
	/// Live clones; slot i pairs with ZombSpd[i] and ZombLife[i].
	/// </summary>
	public GameObject[] z_CloneZomb;
	public GameObject[] zRespawnPointsArray;

	[Header ("Speed & Life")]
	public float[] ZombSpd;
	public int[] ZombLife;

	[Header ("MIN MAX WalkSpeed")]
	[Range (0, 5)]
	public float minWalkSpd;
	[Range (0, 5)]
	public float maxWalkSpd;

	/// <summary>
	/// A zombie closer than this to the player counts as having reached it; Start sets it to 2.
	/// </summary>
	private float p_Range;


	[Header ("CONFLICT BAR")]

	private GameObject player;
	private GameObject zomb_Dest;


	void Start () {

		t_Scale = Time.timeScale;

		playerManager = GameObject.Find ("LevelManager").GetComponent<PlayerManager> ();
		manager_Scr = GameObject.Find ("LevelManager").GetComponent<Manager_Scr> ();
		fireBtn_Scr = GameObject.Find ("Player").GetComponent<FireBtn_Scr> ();

		// spare Zombs Prefabs
		string targetpath = "Zomb_Prefabs";
		// Must equal the number of loads below: indices 0 to 28 hold Z_1 to Z_29.
		int total = 29;
		z_Zombies = new GameObject[total];
		z_Zombies [0] = Instantiate (Resources.Load (targetpath + "/Z_1")) as GameObject;
		z_Zombies [1] = Instantiate (Resources.Load (targetpath + "/Z_2")) as GameObject;
		z_Zombies [2] = Instantiate (Resources.Load (targetpath + "/Z_3")) as GameObject;
		z_Zombies [3] = Instantiate (Resources.Load (targetpath + "/Z_4")) as GameObject;
		z_Zombies [4] = Instantiate (Resources.Load (targetpath + "/Z_5")) as GameObject;
		z_Zombies [5] = Instantiate (Resources.Load (targetpath + "/Z_6")) as GameObject;
		z_Zombies [6] = Instantiate (Resources.Load (targetpath + "/Z_7")) as GameObject;
		z_Zombies [7] = Instantiate (Resources.Load (targetpath + "/Z_8")) as GameObject;
		z_Zombies [8] = Instantiate (Resources.Load (targetpath + "/Z_9")) as GameObject;
		z_Zombies [9] = Instantiate (Resources.Load (targetpath + "/Z_10")) as GameObject;
		z_Zombies [10] = Instantiate (Resources.Load (targetpath + "/Z_11")) as GameObject;
		z_Zombies [11] = Instantiate (Resources.Load (targetpath + "/Z_12")) as GameObject;
		z_Zombies [12] = Instantiate (Resources.Load (targetpath + "/Z_13")) as GameObject;
		z_Zombies [13] = Instantiate (Resources.Load (targetpath + "/Z_14")) as GameObject;
		z_Zombies [14] = Instantiate (Resources.Load (targetpath + "/Z_15")) as GameObject;
		z_Zombies [15] = Instantiate (Resources.Load (targetpath + "/Z_16")) as GameObject;
		z_Zombies [16] = Instantiate (Resources.Load (targetpath + "/Z_17")) as GameObject;
		z_Zombies [17] = Instantiate (Resources.Load (targetpath + "/Z_18")) as GameObject;
		z_Zombies [18] = Instantiate (Resources.Load (targetpath + "/Z_19")) as GameObject;
		z_Zombies [19] = Instantiate (Resources.Load (targetpath + "/Z_20")) as GameObject;
		z_Zombies [20] = Instantiate (Resources.Load (targetpath + "/Z_21")) as GameObject;
		z_Zombies [21] = Instantiate (Resources.Load (targetpath + "/Z_22")) as GameObject;
		z_Zombies [22] = Instantiate (Resources.Load (targetpath + "/Z_23")) as GameObject;
		z_Zombies [23] = Instantiate (Resources.Load (targetpath + "/Z_24")) as GameObject;
		z_Zombies [24] = Instantiate (Resources.Load (targetpath + "/Z_25")) as GameObject;
		z_Zombies [25] = Instantiate (Resources.Load (targetpath + "/Z_26")) as GameObject;
		z_Zombies [26] = Instantiate (Resources.Load (targetpath + "/Z_27")) as GameObject;
		z_Zombies [27] = Instantiate (Resources.Load (targetpath + "/Z_28")) as GameObject;
		z_Zombies [28] = Instantiate (Resources.Load (targetpath + "/Z_29")) as GameObject;

		// Templates stay inactive so they take no part in the scene; each clone is activated
		// explicitly.
		for (int i = 0; i < total; i++) {
			z_Zombies [i].SetActive (false);
		}

		// Overrides whatever the inspector set, on every Start.
		minWalkSpd = 2.5f;
		maxWalkSpd = 4.0f;

		// Distance between Z_Prefab and Player
		p_Range = 2;

		player = GameObject.Find ("Player");
		zomb_Dest = GameObject.Find ("Zomb_Dest");

		CreateZomb_OnLevel ();
	}



	public void CreateZomb_OnLevel () {
		// Without an object tagged ZSpawnControl nothing is spawned and the arrays keep their
		// earlier values.
		if (GameObject.FindWithTag ("ZSpawnControl") != null) {

			// Initial spawn points
			z_Spawns = GameObject.FindGameObjectsWithTag ("Z_Respawn");

			// Place all respawn points just above the ground.
			zRespawnPointsArray = GameObject.FindGameObjectsWithTag ("ZRespawnPoint");

			// Needs an object tagged Ground; each respawn point is set 0.1 above its y, so ground
			// at y 0 gives y 0.1.
			Vector3 groundPos = GameObject.FindGameObjectWithTag ("Ground").transform.position;
			float ground_y = groundPos.y;
			foreach (GameObject n in zRespawnPointsArray) {
				n.transform.position = new Vector3 (n.transform.position.x, ground_y + 0.1f, n.transform.position.z);
			}

			// The marker is hidden and a random template (integer range 0 to 28) is cloned at its
			// position and rotation.
			foreach (GameObject z in z_Spawns) {
				z.GetComponent<Renderer> ().enabled = false;
				GameObject clone_Z = Instantiate (z_Zombies [Random.Range (0, z_Zombies.Length)], z.transform.position, z.transform.rotation);
				clone_Z.SetActive (true);
				clone_Z.name = "z_Clone";
				clone_Z.tag = "ZClone";
				clone_Z.GetComponent<NavMeshAgent> ().enabled = true;
				clone_Z.transform.SetParent (GameObject.FindWithTag ("Map").transform, true);
			}

			// Array with All Z_Prefabs
			z_CloneZomb = GameObject.FindGameObjectsWithTag ("ZClone");

			// Random walk speed per zombie
			ZombSpd = new float[z_CloneZomb.Length];
			// The float Random.Range includes both ends, so each speed falls between 2.5 and 4.0.
			for (int i = 0; i < z_CloneZomb.Length; i++) {
				ZombSpd [i] = Random.Range (minWalkSpd, maxWalkSpd);

			}

			// 10 points of Zombie Prefab Life
			ZombLife = new int[z_CloneZomb.Length];
			for (int i = 0; i < z_CloneZomb.Length; i++) {
				ZombLife [i] = 10;

			}
		}

	}
		

	// Zombie Prefab goes Forward
	public void StartMoving_Zombies () {
		// The interval scales with the frame time at the call: deltaTime 0.02 with timeScale 1
		// gives 0.002 seconds.
		InvokeRepeating ("Move_Zomb", 0, 0.1f * Time.deltaTime / t_Scale);
	}


	private void Move_Zomb () {
		
		// Destroyed entries compare equal to null in Unity and are skipped.
		foreach (GameObject z in z_CloneZomb) {
			if (z != null) {
				
				// Distance between Player and Zombie Prefab
				float playerZomb_Dist = Vector3.Distance (z.transform.position, player.transform.position);

				NavMeshAgent agent = z.GetComponent<NavMeshAgent> ();

				if (agent.enabled) {
					
					agent.destination = zomb_Dest.transform.position;

					// Aiming slows every zombie: Crossbow or Magnum to a quarter, any other weapon
					// to a third, so 3.6 becomes 0.9 or 1.2.
					if (fireBtn_Scr.fireState != "Aim") {
						agent.speed = ZombSpd [System.Array.IndexOf (z_CloneZomb, z)];
					} else if (fireBtn_Scr.fireState == "Aim") {
						if (fireBtn_Scr.holdingWeap == "Crossbow" || fireBtn_Scr.holdingWeap == "Magnum") {
							agent.speed = ZombSpd [System.Array.IndexOf (z_CloneZomb, z)] / 4;
						} else {
							agent.speed = ZombSpd [System.Array.IndexOf (z_CloneZomb, z)] / 3;
						}
					}


					// The zombie is replaced first, then health is deducted through a fresh lookup
					// rather than the cached playerManager.
					if (playerZomb_Dist < p_Range) {
						Kill_Respawn_Zomb (z);

						// A zombie reaching the player costs health
						GameObject.Find ("LevelManager").GetComponent<PlayerManager> ().Deduct_PlayersHealth ();


					}
				}

			}

		}

	}


	// Zomb Die (Destroyed Zomb)
	public void Kill_Zomb (GameObject DeadZomb) {

		// Turns the matched clone into a physics body: agent off, solid collider, layer 2 (Ignore
		// Raycast) and a new Rigidbody, then pushes it along the player's forward with a force set
		// by the weapon; other weapons give no push.
		foreach (GameObject z in z_CloneZomb) {
			if (z == DeadZomb) {
				z.GetComponent<NavMeshAgent> ().enabled = false;
				z.transform.SetParent (GameObject.FindWithTag ("Map").transform, true);
				z.GetComponent<CapsuleCollider> ().isTrigger = false;
				z.layer = 2;
				z.AddComponent<Rigidbody> ();

				z.name = "DestroyedZombie";
				// Clearing the tag keeps the corpse out of later ZClone searches.
				z.tag = "Untagged";

				// Push the dead zombie away, depending on the weapon held
				if (fireBtn_Scr.holdingWeap == "Crossbow") {
					float crossBPower = 400;
					z.GetComponent<Rigidbody> ().AddForce (player.transform.TransformDirection (Vector3.forward * crossBPower));
				} else if (fireBtn_Scr.holdingWeap == "Magnum") {
					float magPower = 900;
					z.GetComponent<Rigidbody> ().AddForce (player.transform.TransformDirection (Vector3.forward * magPower));
				} else if (fireBtn_Scr.holdingWeap == "Shotgun") {
					float shotPower = 700;
					z.GetComponent<Rigidbody> ().AddForce (player.transform.TransformDirection (Vector3.forward * shotPower));
				}

				// At deltaTime 0.02 and timeScale 1 the corpse is removed after 4 seconds.
				Destroy (z.gameObject, 200 * Time.deltaTime / t_Scale);

				// A replacement appears only if a ZRespawnPoint exists; it is placed at the first
				// child of a random respawn point, so each point needs at least one child.
				if (GameObject.FindWithTag ("ZRespawnPoint") != null) {

					// Random zombie respawn points.
					int rand = Random.Range (0, zRespawnPointsArray.Length);

					GameObject child = zRespawnPointsArray [rand].transform.GetChild (0).gameObject;
					Vector3 p = child.transform.position;


					GameObject clone_Z = Instantiate (z_Zombies [Random.Range (0, z_Zombies.Length)], p, Quaternion.identity);
					clone_Z.SetActive (true);
					clone_Z.name = "z_Clone";
					clone_Z.tag = "ZClone";

					// The new zombie is turned to face the player.
					Quaternion targetRotation = Quaternion.LookRotation (player.transform.position - clone_Z.transform.position);
					clone_Z.transform.rotation = targetRotation;

					clone_Z.transform.SetParent (GameObject.FindWithTag ("Map").transform, true);

					// The clone takes the dead zombie's slot; the lookups below find clone_Z only
					// because of this assignment, then reset its life to 10 and pick a new speed.
					z_CloneZomb [System.Array.IndexOf (z_CloneZomb, z)] = clone_Z;
					ZombLife[System.Array.IndexOf (z_CloneZomb, clone_Z)] = 10;
					ZombSpd [System.Array.IndexOf (z_CloneZomb, clone_Z)] = Random.Range (minWalkSpd, maxWalkSpd);

					clone_Z.GetComponent<NavMeshAgent> ().enabled = true;

					Create_BlackSmoke (p);
				}
			}
		}
	}


	// Replace the zombie with a new one at a random respawn point
	private void Kill_Respawn_Zomb (GameObject respZomb) {

		// The agent is switched off before the object is destroyed at the end.
		respZomb.GetComponent<NavMeshAgent> ().enabled = false;

		if (GameObject.FindWithTag ("ZRespawnPoint") != null) {

			// Random zombie respawn points.
			int rand = Random.Range (0, zRespawnPointsArray.Length);

			GameObject child = zRespawnPointsArray [rand].transform.GetChild (0).gameObject;
			Vector3 p = child.transform.position;

			GameObject clone_Z = Instantiate (z_Zombies [Random.Range (0, z_Zombies.Length)], p, Quaternion.identity);
			clone_Z.SetActive (true);
			clone_Z.name = "z_Clone";
			clone_Z.tag = "ZClone";

			Quaternion targetRotation = Quaternion.LookRotation (player.transform.position - clone_Z.transform.position);
			clone_Z.transform.rotation = targetRotation;

			clone_Z.transform.SetParent (GameObject.FindWithTag ("Map").transform, true);

			// Same slot swap as in Kill_Zomb, keeping the parallel arrays aligned.
			z_CloneZomb [System.Array.IndexOf (z_CloneZomb, respZomb)] = clone_Z;
			ZombLife[System.Array.IndexOf (z_CloneZomb, clone_Z)] = 10;
			ZombSpd [System.Array.IndexOf (z_CloneZomb, clone_Z)] = Random.Range (minWalkSpd, maxWalkSpd);

			clone_Z.GetComponent<NavMeshAgent> ().enabled = true;

			Create_BlackSmoke (p);
		}

		// Runs even when no respawn happens; the slot then holds a destroyed object that Move_Zomb
		// skips.
		Destroy (respZomb);  

	}

	// Smoke effect after Respawn Zomb
	private void Create_BlackSmoke (Vector3 _pos) {

		// Copies a scene object named ZRespawn_Effect; at deltaTime 0.02 and timeScale 1 the copy
		// lasts 2 seconds.
		GameObject smokeEffect = Instantiate (GameObject.Find ("ZRespawn_Effect"));
		smokeEffect.transform.position = _pos;
		Destroy (smokeEffect, 100 * Time.deltaTime / t_Scale);
	}

	// Gold Drop
	private void DeadZombie_Drop (Transform trans) {
		// The integer range is 0 to 5, so rand equals 3 one time in six and a copy of the scene
		// object named Gold drops.
		int rand = Random.Range (0, 6);

		if (rand == 3) {
			GameObject gold_Prefab = Instantiate (GameObject.Find ("Gold"), trans.position, Quaternion.identity);
			gold_Prefab.name = "GoldClone";
		}

	}


}
