/*
 * Moves a fired crossbow arrow forward each frame and, on its first trigger hit while named
 * CloneArrow, stops it according to the tag of what it struck. Scenery gets smoke, the map border
 * destroys the arrow, a ZClone is killed and gets a blood splash, and a LockedDoor is damaged and
 * keeps the arrow. StopArrow removes the trail and Rigidbody. SetUp_ReusableArrow then turns the
 * arrow into a pickup and disables this script, so Update stops moving it.
 */
using UnityEngine;

public class CrossArrow_Scr : MonoBehaviour {

	float t_scale;

	float spd;

		void Start (){
		// Time scale is cached once, and Update divides by it to keep real-time speed: at
		// timeScale 0.5 deltaTime halves, and dividing by 0.5 restores 20 units per real second.
		t_scale = Time.timeScale;
		spd = 20f;
	}

	void Update () {
		if (Time.timeScale != 0) {
			transform.Translate(-Vector3.forward * spd * Time.deltaTime/t_scale);
		}

	}

	void OnTriggerEnter(Collider other){

		// Only a freshly fired arrow reacts; the renames below keep a stopped arrow from being
		// handled again.
		if (this.name == "CloneArrow") {
			if (other.tag == "Solid") {
				spd = 0f;
				GameObject.Find ("Player").GetComponent<FireBtn_Scr> ().CreateGunSmoke (gameObject,"s");
				StopArrow (null);
			} else if (other.tag == "Colls") {
				spd = 0f;
				GameObject.Find ("Player").GetComponent<FireBtn_Scr> ().CreateGunSmoke (gameObject,"s");
				StopArrow (null);
			} else if (other.tag == "MapBorder") {
				Destroy (this.gameObject);
			} else if (other.tag == "ZClone") {

				this.gameObject.name = "UsedCrossArrow";
				spd = 0f;
				GetComponent<Collider> ().enabled = false;
				var bld = GameObject.Instantiate (GameObject.Find ("BloodSplash_Small"), gameObject.transform.position, other.gameObject.transform.rotation);
				// About 20 frames of real time: at 60 fps and timeScale 1, 20 × 0.0167 ≈ 0.33 s.
				Destroy (bld, 20*Time.deltaTime/t_scale);
				bld.transform.SetParent (other.gameObject.transform);
				bld.transform.SetAsLastSibling ();
				StopArrow (other.gameObject);


			} else if (other.tag == "LockedDoor") {
				this.gameObject.name = "UsedCrossArrow";
				spd = 0f;
				GameObject.Find ("Player").GetComponent<FireBtn_Scr> ().CreateGunSmoke (gameObject,"s");
				StopArrow (other.gameObject);
				GameObject.Find ("Player").GetComponent<FireBtn_Scr> ().Damage_LockedDoor (other.gameObject);
			}
		}


	}

	void StopArrow(GameObject _obj){
		Destroy (transform.Find ("CrossTrail").gameObject);
		Destroy (GetComponent<Rigidbody> ());
		if (_obj != null) {
			if (_obj.tag == "ZClone") {
				GameObject.Find ("Audio_Effects").GetComponent<AudioEffects_Scr> ().PlayEffect ("ArrowHit");
				GameObject.Find ("ZController").GetComponent<Z_Controller> ().Kill_Zomb (_obj);
				Vector3 pos = _obj.transform.position;
					
				Vector3 newpos = new Vector3 (pos.x, pos.y - 0.1f, pos.z);
				transform.position = newpos;
				transform.rotation = Quaternion.Euler(Vector3.down);
				SetUp_ReusableArrow();

			} else if (_obj.tag == "LockedDoor") {
				GameObject.Find ("Audio_Effects").GetComponent<AudioEffects_Scr> ().PlayEffect ("ArrowHit");
				// The holder is created on a door's first arrow and reused after that, so arrows
				// stuck in one door share one parent.
				if (_obj.gameObject.transform.Find ("Door_Arrowbag") == null)
				{
					GameObject arrowb = new GameObject ();
					arrowb.transform.position = _obj.transform.position;
					arrowb.name = "Door_Arrowbag";
					arrowb.transform.SetParent (_obj.transform);
					arrowb.transform.SetAsLastSibling();
				}

				transform.SetParent (_obj.gameObject.transform.Find("Door_Arrowbag").gameObject.transform);
				SetUp_ReusableArrow();
				Create_GunSmoke();
			}
		} else {
			SetUp_ReusableArrow ();
			Create_GunSmoke ();
			GetComponent<CrossArrow_Scr> ().enabled = false;
			GameObject.Find ("Audio_Effects").GetComponent<AudioEffects_Scr> ().PlayEffect ("ArrowHit");

		}
	}


	void SetUp_ReusableArrow(){
		// Children 0 and 1 must carry Renderers, so their order in the arrow matters.
		transform.GetChild (0).gameObject.transform.GetComponent<Renderer> ().enabled = true;
		transform.GetChild (1).gameObject.transform.GetComponent<Renderer> ().enabled = true;
		this.gameObject.name = "Reusable_CrossArrow";
		GetComponent<Collider> ().enabled = true;
		ChangeColliderSize ();
		GetComponent<CrossArrow_Scr> ().enabled = false;
	}


	void ChangeColliderSize(){
		// The Collider re-enabled above must be a BoxCollider, or this lookup returns null and
		// throws.
		GetComponent<BoxCollider> ().size = new Vector3 (44f, 114f, 52f);
	}


	void Create_GunSmoke (){
		var m_prefb = GameObject.Find ("BulletSmoke_Small");
		// Smoke is tilted 90 degrees back on x from the arrow's local rotation and removed after
		// about 30 frames of real time.
		var m_rot = Quaternion.Euler (transform.localEulerAngles.x-90f, transform.localEulerAngles.y, (transform.localEulerAngles.z));
		var m_clone = GameObject.Instantiate (m_prefb,transform.position,m_rot);
		Destroy (m_clone, 30*Time.deltaTime/t_scale);

	}








}
