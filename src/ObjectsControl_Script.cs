/*
 * Toggles scene objects by their distance from this object. Start collects objects tagged
 * Dist_Sml, Dist_Med and JumpHighCollision and sets a radius for each group. Update then activates
 * each tracked object within its radius and deactivates the rest, every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ObjectsControl_Script : MonoBehaviour {

	public List<GameObject> distanceSmall;
	public List<GameObject> distanceMedium;
	public List<GameObject> distanceLarge;

	int ply_Sml_Dist; //small distance value

	int ply_Med_Dist;

	string CurrentScene;

	public List<GameObject> jumpColls;

	int jumpHigh_Dist;

	void Start () {
		
		distanceSmall = new List<GameObject>();
		// FindGameObjectsWithTag returns only active objects, so anything inactive at Start is
		// never tracked. Tracked objects stay listed while inactive, so they can be switched back
		// on.
		foreach (GameObject obj in GameObject.FindGameObjectsWithTag ("Dist_Sml")) {
			distanceSmall.Add (obj);
		}
		distanceMedium = new List<GameObject>();
		foreach (GameObject obj in GameObject.FindGameObjectsWithTag ("Dist_Med")) {
			distanceMedium.Add (obj);
		}

		ply_Sml_Dist = 40;
		ply_Med_Dist = 100;
		CurrentScene = SceneManager.GetActiveScene ().name;

		jumpColls = new List<GameObject>();
		foreach (GameObject obj in GameObject.FindGameObjectsWithTag("JumpHighCollision")) {
			jumpColls.Add (obj);
		}

		// Every listed scene uses 30; any other scene leaves jumpHigh_Dist at 0, so jump colliders
		// away from this object stay inactive.
		switch (CurrentScene) {
		case "Train":
			jumpHigh_Dist = 30;
			break;
		case "Town":
			jumpHigh_Dist = 30;
			break;
		case "Forest":
			jumpHigh_Dist = 30;
			break;
		case "School":
			jumpHigh_Dist = 30;
			break;
		case "Japan":
			jumpHigh_Dist = 30;
			break;
		case "DeadAlone":
			jumpHigh_Dist = 30;
			break;
		}




	}
	

	void Update () {
        
		foreach (GameObject dist in distanceSmall) {
			// Destroyed objects compare equal to null in Unity and are skipped.
			if (dist != null) {
				var _dist = Vector3.Distance (transform.position, dist.transform.position);
				// A distance equal to the radius counts as in range: 40 with ply_Sml_Dist 40 keeps
				// the object active.
				if (_dist > ply_Sml_Dist) {
					dist.SetActive (false);
				} else {
					dist.SetActive (true);
				}
			}
		
        }
        
		foreach (GameObject dist in distanceMedium) {
            if (dist != null)
            {
                var _dist = Vector3.Distance(transform.position, dist.transform.position);
                if (_dist > ply_Med_Dist)
                {
                    dist.SetActive(false);
                }
                else
                {
                    dist.SetActive(true);
                }
            }
		}

		foreach (GameObject jumpcoll in jumpColls) {
			var _dist = Vector3.Distance (transform.position, jumpcoll.transform.position);
			if (_dist > jumpHigh_Dist) {
				jumpcoll.SetActive (false);
			} else {
				jumpcoll.SetActive (true);
			}
		}







	}
}
