/*
 * Holds aim and fire button sprites assigned in the Inspector; Start does nothing.
 */
using UnityEngine;

public class SpritesManager_Scr : MonoBehaviour {

	public Sprite aimBtn_Sprt;
	public Sprite fireBtn_Sprt;

	void Start () {
	
	}

}
