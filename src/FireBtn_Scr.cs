using UnityEngine;
using UnityEngine.UI;

public class FireBtn_Scr : MonoBehaviour
{

    // Ti9me Scale Instance
    float t_Scale;

    //Manager_Scr is attached to LevelManager
    Manager_Scr manager_Scr;
    //PlayerManager is attached to LevelManager
    PlayerManager playerManager;
    WeaponManager weaponManager;
    //PlayerInfo is found on PlayerStatus_Btn
    PlayerInfo playerInfo;

    //Firing booleans for controlling fire sequance - also used in Manager_Scr
    public string fireState;
    public bool fired;
    PlayerAnim_Scr playerAnim_Scr;
    public string holdingWeap;

    //Variables are used here and in the "Manager_Scr"
    private CameraControl_Script cameraControl_Script;
    private AudioWeap_Scr audioWeap_Scr;

    //Pistol Instances
    private GameObject handgun_Ray;
    private LineRenderer rayLineRenderer;
    private GameObject handgun_RayHit;
    private GameObject rayArrow_1;
    //Shotgun Instances
    private GameObject shotgun_Ray;
    private GameObject shotgun_Ray1;
    private GameObject shotgun_Ray2;
    private GameObject shotgun_Ray3;
    private GameObject shotgun_Ray4;
    private GameObject shotgun_Ray5;
    private GameObject shotgun_Ray6;
    LineRenderer Shotgun1_rayLineRenderer;
    LineRenderer Shotgun2_rayLineRenderer;
    LineRenderer Shotgun3_rayLineRenderer;
    LineRenderer Shotgun4_rayLineRenderer;
    LineRenderer Shotgun5_rayLineRenderer;
    LineRenderer Shotgun6_rayLineRenderer;
    GameObject shotgun_RayHit1;
    GameObject shotgun_RayHit2;
    GameObject shotgun_RayHit3;
    GameObject shotgun_RayHit4;
    GameObject shotgun_RayHit5;
    GameObject shotgun_RayHit6;

    //Zombie Target Instances
    private GameObject target;
    Vector3 targetStartPos;

    //Locked Door Textures
    public Texture lockDoor_Texture_1;
    public Texture lockDoor_Texture_2;
    public Texture lockDoor_Texture_3;
    public Texture lockDoor_Texture_4;
    public Texture lockDoor_Texture_5;
    public Texture lockDoor_Texture_6;
    public Texture lockDoor_Texture_7;
    public Texture lockDoor_Texture_8;
    public Texture lockDoor_Texture_9;

    // Start is called before the first frame update
    void Start()
    {

        //Get CurrentTimeSCale to Make Particles respect Timescale
        t_Scale = Time.timeScale;

        //Get the Various Reference to Appropiate scripts, attached gameobjects and gameObjects
        manager_Scr = GameObject.Find("LevelManager").GetComponent<Manager_Scr>();
        playerManager = GameObject.Find("LevelManager").GetComponent<PlayerManager>();
        weaponManager = GameObject.Find("LevelManager").GetComponent<WeaponManager>();
        playerInfo = GameObject.Find("PlayerStatus_Btn").GetComponent<PlayerInfo>();

        //Firing variables!
        fireState = "Ready";
        fired = false;
        playerAnim_Scr = GameObject.Find("Player").GetComponent<PlayerAnim_Scr>();

        //The holding weap starts empty
        holdingWeap = string.Empty;

         cameraControl_Script = GameObject.Find("MainCamera").GetComponent<CameraControl_Script>();
        audioWeap_Scr = GameObject.Find("Audio_Weapons").GetComponent<AudioWeap_Scr>();

        //Pistol Ray
        handgun_Ray = GameObject.Find("Handgun_Ray");
        rayLineRenderer = handgun_Ray.GetComponent<LineRenderer>();
        handgun_RayHit = GameObject.Find("Handgun_RayHit");
        rayArrow_1 = GameObject.Find("RayArrow_1");
        //Hide Ray It is only Use on RayTest
        handgun_Ray.SetActive(false);

        //Call Shotgun Rays 
        shotgun_Ray = GameObject.Find("Shotgun_Ray");
        shotgun_Ray1 = GameObject.Find("Shotgun_Ray1");
        shotgun_Ray2 = GameObject.Find("Shotgun_Ray2");
        shotgun_Ray3 = GameObject.Find("Shotgun_Ray3");
        shotgun_Ray4 = GameObject.Find("Shotgun_Ray4");
        shotgun_Ray5 = GameObject.Find("Shotgun_Ray5");
        shotgun_Ray6 = GameObject.Find("Shotgun_Ray6");

        //Call all Shotgun Line Renderers
        Shotgun1_rayLineRenderer = shotgun_Ray1.GetComponent<LineRenderer>();
        Shotgun2_rayLineRenderer = shotgun_Ray2.GetComponent<LineRenderer>();
        Shotgun3_rayLineRenderer = shotgun_Ray3.GetComponent<LineRenderer>();
        Shotgun4_rayLineRenderer = shotgun_Ray4.GetComponent<LineRenderer>();
        Shotgun5_rayLineRenderer = shotgun_Ray5.GetComponent<LineRenderer>();
        Shotgun6_rayLineRenderer = shotgun_Ray6.GetComponent<LineRenderer>();

        //Call all shotgun Rayhits
        shotgun_RayHit1 = GameObject.Find("Shotgun_RayHit1");
        shotgun_RayHit2 = GameObject.Find("Shotgun_RayHit2");
        shotgun_RayHit3 = GameObject.Find("Shotgun_RayHit3");
        shotgun_RayHit4 = GameObject.Find("Shotgun_RayHit4");
        shotgun_RayHit5 = GameObject.Find("Shotgun_RayHit5");
        shotgun_RayHit6 = GameObject.Find("Shotgun_RayHit6");

        //Hide Ray - It is only used on RayTest
        shotgun_Ray.SetActive(false);


        //Call Target Prefab and Get its Position
        target = GameObject.Find("Target");
        // Stored so ResetZombieTarget can return the target here after it is unparented from a
        // zombie.
        targetStartPos = target.transform.position;
    }

    /// <summary>
    /// Moves the hit markers while aiming, without applying damage. shotgun_Ray being active
    /// selects the seven-ray spread; otherwise only the single handgun ray is cast.
    /// </summary>
    public void HG_Ray_Update()
    {
        if (!shotgun_Ray.activeSelf)
        {
            // Physics.Raycast(Ray) normalizes the direction and casts with no length limit, so the
            // factor of 100 does not shorten the ray.
            Vector3 raydir = handgun_Ray.transform.TransformDirection(Vector3.forward) * 100;
            Ray rayHit = new Ray(handgun_Ray.transform.position, raydir);
            RaycastHit hit;
            if (Physics.Raycast(rayHit, out hit))
            {
                // Turns the marker so its forward axis points into the surface it hit.
                var CollHit = Quaternion.FromToRotation(Vector3.forward, -hit.normal);
                handgun_RayHit.transform.position = hit.point;
                handgun_RayHit.transform.rotation = CollHit;

                // Keeps the arrow marker facing back toward the ray origin.
                rayArrow_1.transform.LookAt(handgun_Ray.transform);

            }
        }
        //Shotgun RayTest
        else if (shotgun_Ray.activeSelf)
        {
            Vector3 raydir = handgun_Ray.transform.TransformDirection(Vector3.forward) * 100;
            Vector3 ray1dir = shotgun_Ray1.transform.TransformDirection(Vector3.forward) * 100;
            Vector3 ray2dir = shotgun_Ray2.transform.TransformDirection(Vector3.forward) * 100;
            Vector3 ray3dir = shotgun_Ray3.transform.TransformDirection(Vector3.forward) * 100;
            Vector3 ray4dir = shotgun_Ray4.transform.TransformDirection(Vector3.forward) * 100;
            Vector3 ray5dir = shotgun_Ray5.transform.TransformDirection(Vector3.forward) * 100;
            Vector3 ray6dir = shotgun_Ray6.transform.TransformDirection(Vector3.forward) * 100;

            // The centre shotgun ray is the handgun ray, so a shotgun shot uses seven rays in
            // total: handgun_Ray plus Shotgun_Ray1 to 6.
            Ray rayHit = new Ray(handgun_Ray.transform.position, raydir);
            Ray ray1Hit = new Ray(shotgun_Ray1.transform.position, ray1dir);
            Ray ray2Hit = new Ray(shotgun_Ray2.transform.position, ray2dir);
            Ray ray3Hit = new Ray(shotgun_Ray3.transform.position, ray3dir);
            Ray ray4Hit = new Ray(shotgun_Ray4.transform.position, ray4dir);
            Ray ray5Hit = new Ray(shotgun_Ray5.transform.position, ray5dir);
            Ray ray6Hit = new Ray(shotgun_Ray6.transform.position, ray6dir);

            RaycastHit hit, hit1, hit2, hit3, hit4, hit5, hit6;

            //Ray 0
            if (Physics.Raycast(rayHit, out hit))
            {
                var CollHit = Quaternion.FromToRotation(Vector3.forward, -hit.normal);
                handgun_RayHit.transform.position = hit.point;
                handgun_RayHit.transform.rotation = CollHit;
            }

            //Ray 1
            if (Physics.Raycast(ray1Hit, out hit1))
            {
                var CollHit1 = Quaternion.FromToRotation(Vector3.forward, -hit1.normal);
                shotgun_RayHit1.transform.position = hit1.point;
                shotgun_RayHit1.transform.rotation = CollHit1;
            }

            //Ray 2
            if (Physics.Raycast(ray2Hit, out hit2))
            {
                var CollHit2 = Quaternion.FromToRotation(Vector3.forward, -hit2.normal);
                shotgun_RayHit2.transform.position = hit2.point;
                shotgun_RayHit2.transform.rotation = CollHit2;
            }

            //Ray 3
            if (Physics.Raycast(ray3Hit, out hit3))
            {
                var CollHit3 = Quaternion.FromToRotation(Vector3.forward, -hit3.normal);
                shotgun_RayHit3.transform.position = hit3.point;
                shotgun_RayHit3.transform.rotation = CollHit3;

            }

            //Ray 4
            if (Physics.Raycast(ray4Hit, out hit4))
            {
                var CollHit4 = Quaternion.FromToRotation(Vector3.forward, -hit4.normal);
                shotgun_RayHit4.transform.position = hit4.point;
                shotgun_RayHit4.transform.rotation = CollHit4;
            }

            //Ray 5
            if (Physics.Raycast(ray5Hit, out hit5))
            {
                var CollHit5 = Quaternion.FromToRotation(Vector3.forward, -hit5.normal);

                shotgun_RayHit5.transform.position = hit5.point;
                shotgun_RayHit5.transform.rotation = CollHit5;
            }

            //Ray 6
            if (Physics.Raycast(ray6Hit, out hit6))
            {
                var CollHit6 = Quaternion.FromToRotation(Vector3.forward, -hit6.normal);

                shotgun_RayHit6.transform.position = hit6.point;
                shotgun_RayHit6.transform.rotation = CollHit6;
            }
        }
    }

    /// <summary>
    /// Applies the shot: casts the same rays as HG_Ray_Update, then acts on each hit by its tag. A
    /// ray that hits nothing does nothing.
    /// </summary>
    void Get_GunHit()
    {

        //Let the PlayerAnim_Scr know that the player is Firing!
        playerAnim_Scr.ChangeAnimation(holdingWeap, 3);

        //Pistol Ray
        if (!shotgun_Ray.activeSelf)
        {
            Vector3 raydir = handgun_Ray.transform.TransformDirection(Vector3.forward) * 100;
            Ray rayHit = new Ray(handgun_Ray.transform.position, raydir);
            RaycastHit hit;
            if (Physics.Raycast(rayHit, out hit))
            {
                var CollHit = Quaternion.FromToRotation(Vector3.forward, -hit.normal);
                handgun_RayHit.transform.position = hit.point;
                handgun_RayHit.transform.rotation = CollHit;

                //Call Certain Fucntion depending on what the pistol shot and hit
                if (hit.collider.tag == "ZClone")
                {
                    //The Ray hit on a Zombies - This Z_Controller's fucntion.
                    Zombie_Hit(hit.collider.gameObject);
                }
                else if (hit.collider.tag == "Solid" || hit.collider.tag == "Colls")
                {
                    //The Ray hit on a Wall - Create Hit Impact
                    CreateGunSmoke(handgun_RayHit, "b");
                }
                //If the gun hit a LockedDoor
                else if (hit.collider.tag == "LockedDoor")
                {
                    //The Ray hit on a LockedDoor - Take out Doors HP and CreateHitImpact
                    CreateGunSmoke(handgun_RayHit, "b");
                    Damage_LockedDoor(hit.collider.gameObject);
                }
            }
        }

        //Shotgun Ray
        if (shotgun_Ray.activeSelf)
        {
            //Get the direction of all Rays
            Vector3 raydir = handgun_Ray.transform.TransformDirection(Vector3.forward) * 100;
            Vector3 ray1dir = shotgun_Ray1.transform.TransformDirection(Vector3.forward) * 100;
            Vector3 ray2dir = shotgun_Ray2.transform.TransformDirection(Vector3.forward) * 100;
            Vector3 ray3dir = shotgun_Ray3.transform.TransformDirection(Vector3.forward) * 100;
            Vector3 ray4dir = shotgun_Ray4.transform.TransformDirection(Vector3.forward) * 100;
            Vector3 ray5dir = shotgun_Ray5.transform.TransformDirection(Vector3.forward) * 100;
            Vector3 ray6dir = shotgun_Ray6.transform.TransformDirection(Vector3.forward) * 100;

            //Get RayHit of all Rays
            Ray rayHit = new Ray(handgun_Ray.transform.position, raydir);
            Ray ray1Hit = new Ray(shotgun_Ray1.transform.position, ray1dir);
            Ray ray2Hit = new Ray(shotgun_Ray2.transform.position, ray2dir);
            Ray ray3Hit = new Ray(shotgun_Ray3.transform.position, ray3dir);
            Ray ray4Hit = new Ray(shotgun_Ray4.transform.position, ray4dir);
            Ray ray5Hit = new Ray(shotgun_Ray5.transform.position, ray5dir);
            Ray ray6Hit = new Ray(shotgun_Ray6.transform.position, ray6dir);

            RaycastHit hit, hit1, hit2, hit3, hit4, hit5, hit6;

            //Ray 0
            if (Physics.Raycast(rayHit, out hit))
            {
                var CollHit = Quaternion.FromToRotation(Vector3.forward, -hit.normal);

                handgun_RayHit.transform.position = hit.point;
                handgun_RayHit.transform.rotation = CollHit;
                //Call Certain Fucntion depending on what the Shotgun shot and hit
                if (hit.collider.tag == "ZClone")
                {
                    //The Ray hit on a Zombies - This Z_Controller's fucntion.
                    Zombie_ShotgunRaysHit(hit.collider.gameObject);
                }
                else if (hit.collider.tag == "Solid")
                {
                    //The Ray hit on a Wall - Create Hit Impact
                    CreateGunSmoke(handgun_RayHit, "s");
                }
                //If the gun hit a LockedDoor
                else if (hit.collider.tag == "LockedDoor")
                {
                    //The Ray hit on a LockedDoor - Take out Doors HP and CreateHitImpact
                    CreateGunSmoke(handgun_RayHit, "s");
                    Damage_LockedDoor(hit.collider.gameObject);
                }
            }

            //Ray 1
            if (Physics.Raycast(ray1Hit, out hit1))
            {
                var CollHit1 = Quaternion.FromToRotation(Vector3.forward, -hit1.normal);
                shotgun_RayHit1.transform.position = hit1.point;
                shotgun_RayHit1.transform.rotation = CollHit1;
                //Call Certain Fucntion depending on what the Shotgun shot and hit
                if (hit1.collider.tag == "ZClone")
                {
                    //The Ray hit on a Zombies - This Z_Controller's fucntion.
                    Zombie_ShotgunRaysHit(hit1.collider.gameObject);
                }
                else if (hit1.collider.tag == "Solid")
                {
                    //The Ray hit on a Wall - Create Hit Impact
                    CreateGunSmoke(shotgun_RayHit1, "s");
                }
                //If the gun hit a LockedDoor
                else if (hit1.collider.tag == "LockedDoor")
                {
                    //The Ray hit on a LockedDoor - Take out Doors HP and CreateHitImpact
                    CreateGunSmoke(shotgun_RayHit1, "s");
                    Damage_LockedDoor(hit1.collider.gameObject);
                }
            }

            //Ray 2
            if (Physics.Raycast(ray2Hit, out hit2))
            {
                var CollHit2 = Quaternion.FromToRotation(Vector3.forward, -hit2.normal);
                shotgun_RayHit2.transform.position = hit2.point;
                shotgun_RayHit2.transform.rotation = CollHit2;
                //Call Certain Fucntion depending on what the Shotgun shot and hit
                if (hit2.collider.tag == "ZClone")
                {
                    //The Ray hit on a Zombies - This Z_Controller's fucntion.
                    Zombie_ShotgunRaysHit(hit2.collider.gameObject);
                }
                else if (hit2.collider.tag == "Solid")
                {
                    //The Ray hit on a Wall - Create Hit Impact
                    CreateGunSmoke(shotgun_RayHit2, "s");
                }
                //If the gun hit a LockedDoor
                else if (hit2.collider.tag == "LockedDoor")
                {
                    //The Ray hit on a LockedDoor - Take out Doors HP and CreateHitImpact
                    CreateGunSmoke(shotgun_RayHit2, "s");
                    Damage_LockedDoor(hit2.collider.gameObject);
                }
            }

            //Ray 3
            if (Physics.Raycast(ray3Hit, out hit3))
            {
                var CollHit3 = Quaternion.FromToRotation(Vector3.forward, -hit3.normal);
                shotgun_RayHit3.transform.position = hit3.point;
                shotgun_RayHit3.transform.rotation = CollHit3;
                //Call Certain Fucntion depending on what the Shotgun shot and hit
                if (hit3.collider.tag == "ZClone")
                {
                    //The Ray hit on a Zombies - This Z_Controller's fucntion.
                    Zombie_ShotgunRaysHit(hit3.collider.gameObject);

                }
                else if (hit3.collider.tag == "Solid")
                {
                    //The Ray hit on a Wall - Create Hit Impact
                    CreateGunSmoke(shotgun_RayHit3, "s");
                }
                //If the gun hit a LockedDoor
                else if (hit3.collider.tag == "LockedDoor")
                {
                    //The Ray hit on a LockedDoor - Take out Doors HP and CreateHitImpact
                    CreateGunSmoke(shotgun_RayHit3, "s");
                    Damage_LockedDoor(hit3.collider.gameObject);
                }
            }

            //Ray 4
            if (Physics.Raycast(ray4Hit, out hit4))
            {
                var CollHit4 = Quaternion.FromToRotation(Vector3.forward, -hit4.normal);
                shotgun_RayHit4.transform.position = hit4.point;
                shotgun_RayHit4.transform.rotation = CollHit4;

                //Call Certain Fucntion depending on what the Shotgun shot and hit
                if (hit4.collider.tag == "ZClone")
                {
                    //The Ray hit on a Zombies - This Z_Controller's fucntion.
                    Zombie_ShotgunRaysHit(hit4.collider.gameObject);
                }
                else if (hit4.collider.tag == "Solid")
                {
                    //The Ray hit on a Wall - Create Hit Impact
                    CreateGunSmoke(shotgun_RayHit4, "s");
                }
                //If the gun hit a LockedDoor
                else if (hit4.collider.tag == "LockedDoor")
                {
                    //The Ray hit on a LockedDoor - Take out Doors HP and CreateHitImpact
                    CreateGunSmoke(shotgun_RayHit4, "s");
                    Damage_LockedDoor(hit4.collider.gameObject);
                }
            }

            //Ray 5
            if (Physics.Raycast(ray5Hit, out hit5))
            {
                var CollHit5 = Quaternion.FromToRotation(Vector3.forward, -hit5.normal);

                shotgun_RayHit5.transform.position = hit5.point;
                shotgun_RayHit5.transform.rotation = CollHit5;
                //Call Certain Fucntion depending on what the Shotgun shot and hit
                if (hit5.collider.tag == "ZClone")
                {
                    //The Ray hit on a Zombies - This Z_Controller's fucntion.
                    Zombie_ShotgunRaysHit(hit5.collider.gameObject);

                }
                else if (hit5.collider.tag == "Solid")
                {
                    //The Ray hit on a Wall - Create Hit Impact
                    CreateGunSmoke(shotgun_RayHit5, "s");
                }
                //If the gun hit a LockedDoor
                else if (hit5.collider.tag == "LockedDoor")
                {
                    //The Ray hit on a LockedDoor - Take out Doors HP and CreateHitImpact
                    CreateGunSmoke(shotgun_RayHit5, "s");
                    Damage_LockedDoor(hit5.collider.gameObject);
                }
            }

            //Ray 6
            if (Physics.Raycast(ray6Hit, out hit6))
            {
                var CollHit6 = Quaternion.FromToRotation(Vector3.forward, -hit6.normal);

                shotgun_RayHit6.transform.position = hit6.point;
                shotgun_RayHit6.transform.rotation = CollHit6;

                //Call Certain Fucntion depending on what the Shotgun shot and hit
                if (hit6.collider.tag == "ZClone")
                {
                    //The Ray hit on a Zombies - This Z_Controller's fucntion.
                    Zombie_ShotgunRaysHit(hit6.collider.gameObject);

                }
                else if (hit6.collider.tag == "Solid")
                {
                    //The Ray hit on a Wall - Create Hit Impact
                    CreateGunSmoke(shotgun_RayHit6, "s");
                }
                //If the gun hit a LockedDoor
                else if (hit6.collider.tag == "LockedDoor")
                {
                    //The Ray hit on a LockedDoor - Take out Doors HP and CreateHitImpact
                    CreateGunSmoke(shotgun_RayHit6, "s");
                    Damage_LockedDoor(hit6.collider.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Looks the zombie up again by name before killing it. This way a pellet does nothing once no
    /// active object with that name exists, which matters when an earlier pellet has already
    /// removed it.
    /// </summary>
    private void Zombie_ShotgunRaysHit(GameObject shotgunHitZomb)
    {
        if (GameObject.Find(shotgunHitZomb.name) != null)
        {
            Z_Controller z_Controller = GameObject.Find("ZController").GetComponent<Z_Controller>();
            //Create a  Blood Splash After Hitting A Zombie
            CreateBloodSplash(shotgunHitZomb, "Big");

            //Kill the Z_Clone Using Z_Controllers Funcioncs
            z_Controller.Kill_Zomb(shotgunHitZomb);
        }
    }

    /// <summary>
    /// The pistol kills with no lookup check; it is only reached once per shot.
    /// </summary>
    private void Zombie_Hit(GameObject z_Clone)
    {
        Z_Controller z_Controller = GameObject.Find("ZController").GetComponent<Z_Controller>();
        //Create a  Blood Splash After Hitting A Zombie
        CreateBloodSplash(z_Clone, "Big");

        //Kill the Z_Clone Using Z_Controllers Funcioncs
        z_Controller.Kill_Zomb(z_Clone);

        //Create a GunSmoke on the Ray Hit
        CreateGunSmoke(handgun_RayHit, "b");
    }

    //Used by Get_GunHit() and other scripts
    public void Damage_LockedDoor(GameObject lock_Door)
    {

        //To determine how many times the door has been hit
        string doorTimesHit = lock_Door.transform.Find("DoorHealth1").transform.GetComponent<MeshRenderer>().material.mainTexture.name;

        //Get MeshRenderers
        MeshRenderer DoorMeshRend_1 = lock_Door.transform.Find("DoorHealth1").transform.GetComponent<MeshRenderer>();
        MeshRenderer DoorMeshRend_2 = lock_Door.transform.Find("DoorHealth2").transform.GetComponent<MeshRenderer>();

        // "10" is tested before "1" because any name containing "10" also contains "1". The
        // branches run from high to low, so a name holding several digits takes the highest one
        // listed.
        if (doorTimesHit.Contains("10"))
        {
            // Each hit moves the door one texture down: a name with "10" becomes
            // lockDoor_Texture_9, "9" becomes _8, and so on. The next hit then reads the new
            // texture's name.
            DoorMeshRend_1.material.mainTexture = lockDoor_Texture_9;
            DoorMeshRend_2.material.mainTexture = lockDoor_Texture_9;
        }
        else if (doorTimesHit.Contains("9"))
        {
            DoorMeshRend_1.material.mainTexture = lockDoor_Texture_8;
            DoorMeshRend_2.material.mainTexture = lockDoor_Texture_8;
        }
        else if (doorTimesHit.Contains("8"))
        {
            DoorMeshRend_1.material.mainTexture = lockDoor_Texture_7;
            DoorMeshRend_2.material.mainTexture = lockDoor_Texture_7;
        }
        else if (doorTimesHit.Contains("7"))
        {
            DoorMeshRend_1.material.mainTexture = lockDoor_Texture_6;
            DoorMeshRend_2.material.mainTexture = lockDoor_Texture_6;
        }
        else if (doorTimesHit.Contains("6"))
        {
            DoorMeshRend_1.material.mainTexture = lockDoor_Texture_5;
            DoorMeshRend_2.material.mainTexture = lockDoor_Texture_5;
        }
        else if (doorTimesHit.Contains("5"))
        {
            DoorMeshRend_1.material.mainTexture = lockDoor_Texture_4;
            DoorMeshRend_2.material.mainTexture = lockDoor_Texture_4;
        }
        else if (doorTimesHit.Contains("4"))
        {
            DoorMeshRend_1.material.mainTexture = lockDoor_Texture_3;
            DoorMeshRend_2.material.mainTexture = lockDoor_Texture_3;
        }
        else if (doorTimesHit.Contains("3"))
        {
            DoorMeshRend_1.material.mainTexture = lockDoor_Texture_2;
            DoorMeshRend_2.material.mainTexture = lockDoor_Texture_2;
        }
        else if (doorTimesHit.Contains("2"))
        {
            DoorMeshRend_1.material.mainTexture = lockDoor_Texture_1;
            DoorMeshRend_2.material.mainTexture = lockDoor_Texture_1;
        }
        else if (doorTimesHit.Contains("1"))
        {
            //Doors are Destroyed Reactivate Every Arrow Inside it.
            if (lock_Door.transform.Find("Door_Arrowbag") != null)
            {
                GameObject doorArrows = lock_Door.transform.Find("Door_Arrowbag").gameObject;
                // The arrow bag is taken out of the door before Destroy(lock_Door), so its arrows
                // are not destroyed with the door.
                doorArrows.transform.parent = null;
                //Set the arrows as Child of the Map
                doorArrows.transform.SetParent(GameObject.FindWithTag("Map").transform, true);
                // The child count is stored once; the loop only moves children and never reparents
                // them, so the count stays valid.
                int doorArrows_ChildCount = doorArrows.transform.childCount;
                Vector3 door_Position = doorArrows.transform.position;
                Vector3 ground_Position = GameObject.FindWithTag("Ground").transform.position;

                for (int i = 0; i < doorArrows_ChildCount; i++)
                {
                    GameObject crossAmmo = doorArrows.transform.GetChild(i).gameObject;
                    // Each arrow lands 0.5 to 2.0 units from the door on x and z, and 0.5 above
                    // the Ground object. Example: door at (10, 3, 4) and ground at y 0 gives an x
                    // of 10.5 to 12, y 0.5, and a z of 4.5 to 6.
                    Vector3 ammoPosition = new Vector3(door_Position.x + Random.Range(0.5f, 2.0f), ground_Position.y + 0.5f, door_Position.z + Random.Range(0.5f, 2.0f));
                    crossAmmo.transform.position = ammoPosition;
                    crossAmmo.transform.rotation = Quaternion.Euler(Vector3.down);
                }
            }
            Destroy(lock_Door);
        }

    }

    void CreateBloodSplash(GameObject _rayObj, string type)
    {
        Vector3 bloodPost = _rayObj.transform.position;
        // The splash is raised 2.5 units above the zombie's pivot.
        Vector3 hitOffset = new Vector3(bloodPost.x, bloodPost.y + 2.5f, bloodPost.z);

        if (type == "Big")
        {
            //FindPrefab and Instantiate
            GameObject bloodSplash_Big = Instantiate(GameObject.Find("BloodSplash_Big"));
            //Set it's Position To The Specific Zombie and rotate up
            bloodSplash_Big.transform.position = hitOffset;
            // Aims the splash at this button's transform position.
            bloodSplash_Big.transform.LookAt(transform.position);
            //Hit Effect with a destroy time
            Destroy(bloodSplash_Big, 40.0f * Time.deltaTime / t_Scale);
        }
        else if (type == "Small")
        {
            //FindPrefab and Instantiate
            GameObject bloodSplash_Small = Instantiate(GameObject.Find("BloodSplash_Small"));
            //Set it's Position To The Specific Zombie and rotate up
            bloodSplash_Small.transform.position = hitOffset;
            bloodSplash_Small.transform.LookAt(transform.position);
            //Hit Effect with a destroy time
            Destroy(bloodSplash_Small, 30.0f * Time.deltaTime / t_Scale);
        }
    }

    /// <summary>
    /// Uses one shared particle emitter per size instead of spawning objects. It moves the emitter
    /// to the hit, emits one particle there, then moves it back.
    /// </summary>
    public void CreateGunSmoke(GameObject rayObj, string _size)
    {
        //Small Size
        if (_size == "s")
        {
            //Get and Cach References
            GameObject bullSmoke_Small = GameObject.Find("BulletSmoke_Small");
            Vector3 cachSmokePos = bullSmoke_Small.transform.position;
            //Call Prefab, Set its Position, Call its Particle and Emit your hit VFX
            bullSmoke_Small.transform.SetPositionAndRotation(rayObj.transform.position, Quaternion.identity);
            ParticleSystem p_BullSmoke_Small = bullSmoke_Small.GetComponent<ParticleSystem>();
            p_BullSmoke_Small.Emit(1);
            // Puts the emitter back where it was, so every call starts from the same resting
            // position.
            bullSmoke_Small.transform.position = cachSmokePos;
        }
        //Big Size
        else if (_size == "b")
        {
            GameObject bullSmoke_Big = GameObject.Find("BulletSmoke_Big");
            Vector3 cachSmokePos = bullSmoke_Big.transform.position;
            //Call Prefab, Set its Position, Call its Particle and Emit your hit VFX
            bullSmoke_Big.transform.SetPositionAndRotation(rayObj.transform.position, Quaternion.identity);
            ParticleSystem p_BullSmoke_Big = bullSmoke_Big.GetComponent<ParticleSystem>();
            p_BullSmoke_Big.Emit(1);
            bullSmoke_Big.transform.position = cachSmokePos;
        }
    }

    /// <summary>
    /// Parents the target with worldPositionStays, then places it 0.5 above _childPos in world
    /// space with a fixed rotation.
    /// </summary>
    void SetZombieTarget(GameObject _zomb, Vector3 _childPos)
    {
        //Position the Prefab to the Cone only if there is a zombie
        if (target != null)
        {
            //Set the Cone as a child of the Random zombie
            target.transform.SetParent(_zomb.transform, true);

            //Set the cone position and rotation
            Vector3 thirdChildPos = new Vector3(_childPos.x, _childPos.y + 0.5f, _childPos.z);
            target.transform.position = thirdChildPos;
            target.transform.rotation = Quaternion.Euler(90.0f, 180.0f, 180.0f);
        }
    }

    public void ResetZombieTarget()
    {
        if (target != null)
        {
            //Set Cone To Be Parentless
            target.transform.parent = null;
            // Returns the target to the position recorded in Start.
            target.transform.position = targetStartPos;
        }
    }
    void Show_WeapStateInfo(string state)
    {
        //Let information Don't Temper with the Weap states in case the player is changeing weapons
        if (playerInfo.playerInfo_Txt_Txt.text == string.Empty)
        {
            playerInfo.Ready_Message(state, 0);
        }
    }

    /// <summary>
    /// Aiming starts only from the "Ready" state, and only when the held weapon has ammo above
    /// zero. Any other holdingWeap value does nothing.
    /// </summary>
    public void Rotate_Fire_Pressed()
    {
        if (fireState == "Ready")
        {
            if (holdingWeap == "Magnum")
            {
                if (weaponManager.Magnum_Ammo > 0)
                {
                    BeforeFire_SetUp("Gun");
                }
                else
                {
                    Show_WeapStateInfo("Out of Ammos");
                }
            }
            else if (holdingWeap == "Shotgun")
            {
                if (weaponManager.Shotgun_Ammo > 0)
                {
                    BeforeFire_SetUp("Shotgun");
                }
                else
                {
                    Show_WeapStateInfo("Out of Ammos");
                }
            }
            else if (holdingWeap == "Crossbow")
            {
                if (weaponManager.Crossbow_Ammo > 0)
                {
                    BeforeFire_SetUp("Cross");
                }
                else
                {
                    Show_WeapStateInfo("Out of Ammos");
                }
            }
        }
    }

    private void BeforeFire_SetUp(string _types)
    {
        // Setting "Aim" blocks further presses until Reset_FireState sets "Ready" again.
        fireState = "Aim";

        playerAnim_Scr.ChangeAnimation(holdingWeap, 2);

        if (_types == "Gun")
        {
            if (!handgun_Ray.activeSelf)
            {
                handgun_Ray.SetActive(true);
                rayLineRenderer.startWidth = 0.06f;
                rayLineRenderer.endWidth = 0.06f;
                rayLineRenderer.SetPosition(1, new Vector3(0, 0, 100));
                // The repeat rate is deltaTime-scaled and tiny. Example: 0.01 * 0.016 / 1 =
                // 0.00016 s, so the ray updates about every frame. The activeSelf guard stops a
                // second InvokeRepeating from stacking while the ray is already shown.
                InvokeRepeating("HG_Ray_Update", 0.0f, 0.01f * Time.deltaTime / t_Scale);
            }
        }
        else if (_types == "Cross")
        {
            if (!handgun_Ray.activeSelf)
            {
                handgun_Ray.SetActive(true);
                rayLineRenderer.startWidth = 0.06f;
                rayLineRenderer.endWidth = 0.06f;
                rayLineRenderer.SetPosition(1, new Vector3(0, 0, 100));
                InvokeRepeating("HG_Ray_Update", 0.0f, 0.01f * Time.deltaTime / t_Scale);
            }
        }
        else if (_types == "Shotgun")
        {
            if (!shotgun_Ray.activeSelf)
            {
                //Handgun Ray 
                rayLineRenderer.startWidth = 0.06f;
                rayLineRenderer.endWidth = 0.06f;
                // In shotgun mode, the handgun line and all six pellet lines get end point (0, 0,
                // 0), while pistol and crossbow use (0, 0, 100).
                rayLineRenderer.SetPosition(1, new Vector3(0, 0, 000));

                //Shotgun Line Renderers
                Shotgun1_rayLineRenderer.startWidth = 0.06f;
                Shotgun1_rayLineRenderer.endWidth = 0.06f;
                Shotgun1_rayLineRenderer.SetPosition(1, new Vector3(0, 0, 000));
                Shotgun2_rayLineRenderer.startWidth = 0.06f;
                Shotgun2_rayLineRenderer.endWidth = 0.06f;
                Shotgun2_rayLineRenderer.SetPosition(1, new Vector3(0, 0, 000));
                Shotgun3_rayLineRenderer.startWidth = 0.06f;
                Shotgun3_rayLineRenderer.endWidth = 0.06f;
                Shotgun3_rayLineRenderer.SetPosition(1, new Vector3(0, 0, 000));
                Shotgun4_rayLineRenderer.startWidth = 0.06f;
                Shotgun4_rayLineRenderer.endWidth = 0.06f;
                Shotgun4_rayLineRenderer.SetPosition(1, new Vector3(0, 0, 000));
                Shotgun5_rayLineRenderer.startWidth = 0.06f;
                Shotgun5_rayLineRenderer.endWidth = 0.06f;
                Shotgun5_rayLineRenderer.SetPosition(1, new Vector3(0, 0, 000));
                Shotgun6_rayLineRenderer.startWidth = 0.06f;
                Shotgun6_rayLineRenderer.endWidth = 0.06f;
                Shotgun6_rayLineRenderer.SetPosition(1, new Vector3(0, 0, 000));

                //Activate Shotgun Ray & HandgunRay
                shotgun_Ray.SetActive(true);
                handgun_Ray.SetActive(true);
                // Starts the same updater as the pistol. HG_Ray_Update follows the spread path
                // because shotgun_Ray is now active.
                InvokeRepeating("HG_Ray_Update", 0.0f, 0.01f * Time.deltaTime / t_Scale);
            }
        }
    }

    /// <summary>
    /// Fires the held weapon when it has ammo, and always returns to "Ready" at the end, whatever
    /// weapon is held.
    /// </summary>
    public void Rotate_Fire_Released()
    {
        fireState = "Fire";
        audioWeap_Scr.PlayWeaponSound(holdingWeap);

        if (holdingWeap == "Magnum" && weaponManager.Magnum_Ammo > 0)
        {
            //Call the RayTemp Hit
            Get_GunHit();
            CreateGunSmoke(GameObject.Find("Magnum (1)"), "s");

            //Spend one Ammo
            weaponManager.Magnum_Ammo--;
        }
        else if (holdingWeap == "Shotgun" && weaponManager.Shotgun_Ammo > 0)
        {
            //Call the RayTemp Hit
            Get_GunHit();
            //Spend one Ammo
            weaponManager.Shotgun_Ammo--;
            CreateGunSmoke(GameObject.Find("Shotgun_"), "s");
        }
        else if (holdingWeap == "Crossbow" && weaponManager.Crossbow_Ammo > 0)
        {
            //GetPrefab Arrow
            GameObject crossArrow = GameObject.Find("CrossArrow");
            GameObject crossAimGObj = GameObject.Find("CrossAim");
            //Instantiate
            GameObject cloneArrow = Instantiate(crossArrow, crossAimGObj.transform.position, crossAimGObj.transform.rotation);
            cloneArrow.name = "CloneArrow";
            // The arrow is kept under Map, with its world position preserved.
            cloneArrow.transform.SetParent(GameObject.FindWithTag("Map").transform, true);
            cloneArrow.GetComponent<CrossArrow_Scr>().enabled = true;

            weaponManager.Crossbow_Ammo--;

            playerAnim_Scr.ChangeAnimation(holdingWeap, 3);

        }

        // Runs after the ammo change, so the player status reflects the new count.
        playerManager.Organize_PlayerStatus();
        Reset_FireState();
    }

    /// <summary>
    /// True only while an active object named Conflict_Bar exists.
    /// </summary>
    private bool ConflictBar_Active()
    {
        bool active = false;
        if (GameObject.Find("Conflict_Bar") != null)
        {
            active = true;
        }
        else
        {
            active = false;
        }
        return active;
    }

    //ResetFire and Ray to idle
    public void Reset_FireState()
    {
        fireState = "Ready";
        // Stops the ray updater started in BeforeFire_SetUp. Without this it keeps running after
        // the rays are hidden.
        CancelInvoke("HG_Ray_Update");
        handgun_Ray.SetActive(false);
        shotgun_Ray.SetActive(false);
    }
}
