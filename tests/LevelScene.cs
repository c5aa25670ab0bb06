// The host's part for a map scene: the named objects the level's scripts look up, the 29 zombie
// prefabs and the 1_Gui prefabs under Resources, built in an order whose Start calls work. The
// player stands at the origin facing +z; zombies spawn ahead of it and a wall stands behind them.
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class LevelScene
{
    public static readonly Vector3[] zombieSpawns = { new Vector3(0, 0, 10), new Vector3(8, 0, 15), new Vector3(-8, 0, 15) };

    /// <summary>
    /// Creates an empty object and, if given a parent, attaches it with worldPositionStays false,
    /// so its local transform stays at identity under the parent. The tag is assigned only when one
    /// is passed, so other objects keep the default tag.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, string tag = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        if (tag != null) go.tag = tag;
        return go;
    }

    /// <summary>
    /// Sets the world position, not the local one, and returns the same object so calls can nest,
    /// as in At(Obj(...), ...). A child placed this way ignores its parent's position.
    /// </summary>
    public static GameObject At(GameObject go, float x, float y, float z = 0)
    {
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    static GameObject Text(string name, Transform parent = null)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<Text>();
        return go;
    }

    static GameObject Img(string name, Transform parent = null)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<Image>();
        return go;
    }

    /// <summary>
    /// Adds count AudioSources before the script T, so sources 0 to count-1 are in the order they
    /// were added; the tests read them by that index.
    /// </summary>
    static GameObject Audio<T>(string name, int count) where T : Component
    {
        GameObject go = Obj(name);
        for (int i = 0; i < count; i++) go.AddComponent<AudioSource>();
        go.AddComponent<T>();
        return go;
    }

    /// <summary>
    /// Places the object at viewport-style coordinates between 0 and 1 and gives it a GUITexture
    /// whose inset of -100,-100,200,200 makes a 200 by 200 pixel square centred on that point.
    /// </summary>
    static GameObject Stick(string name, Transform parent, float vx, float vy)
    {
        GameObject go = At(Obj(name, parent), vx, vy, 0);
        go.AddComponent<GUITexture>().pixelInset = new Rect(-100, -100, 200, 200);
        return go;
    }

    /// <summary>
    /// Registers the object under a Resources path with the host and returns it, so registration
    /// can wrap object creation inline.
    /// </summary>
    static GameObject Prefab(string path, GameObject go)
    {
        EngineHost.RegisterResource(path, go);
        return go;
    }

    /// <summary>Builds the map scene; the first frame runs every script's Start.</summary>
    public static void Build(int lootPoints = 3)
    {
        // Registers Z_1 to Z_29 under Zomb_Prefabs. Each is four units tall, has a trigger
        // capsule, and has its NavMeshAgent added but disabled.
        for (int i = 1; i <= 29; i++)
        {
            GameObject z = Prefab("Zomb_Prefabs/Z_" + i, Obj("Z_" + i));
            z.transform.localScale = new Vector3(1, 4, 1);
            z.AddComponent<CapsuleCollider>().isTrigger = true;
            z.AddComponent<NavMeshAgent>().enabled = false;
        }
        // The text child exists before PathUnlocked_Scr is attached to its parent.
        GameObject pathsUnlocked = Prefab("1_Gui/PathsUnlocked", Obj("PathsUnlocked"));
        Text("PathUnlocked_Txt", pathsUnlocked.transform);
        pathsUnlocked.AddComponent<PathUnlocked_Scr>();
        foreach (string gui in new[] { "Handbook", "BackToMainMenu_Btn", "Tutorial_Loots", "PlayerDied_Btn" }) Prefab("1_Gui/" + gui, Obj(gui));

        // Audio_Effects gets nine sources (indices 0 to 8, of which the tests read 6, 7 and 8),
        // and Audio_Weapons gets four.
        Audio<AudioEffects_Scr>("Audio_Effects", 9);
        Audio<AudioWeap_Scr>("Audio_Weapons", 4);

        // A plain object named Canvas with no Canvas component; it only groups the interface
        // objects by name.
        Transform canvas = Obj("Canvas").transform;
        At(Obj("Hide_Pos"), -5000, -5000, 0);
        // 960,540 is the middle of a 1920 by 1080 screen, and 960,900 is higher on the same
        // vertical line.
        At(Obj("ScreenCenter_Pos", canvas), 960, 540, 0);
        At(Obj("ScreenHigher_Pos", canvas), 960, 900, 0);
        Text("PlayerInfo_Txt", canvas);
        At(Obj("Inv_Btn", canvas), 100, 540, 0);
        Transform status = Obj("PlayerStatus_Info", canvas).transform;
        Text("PlayerHealth", status);
        Text("PlayerAmmo", status);
        Transform loot = Obj("Loot_Status", canvas).transform;
        Text("LootAmount_Txt", loot);
        Img("LootSun", loot).GetComponent<Image>().enabled = false;
        Img("HealthRed", canvas).GetComponent<Image>().enabled = false;
        Img("PainScreen", canvas);
        Transform inv = At(Obj("Inv_Menu", canvas), 100, 300, 0).transform;
        int y = 0;
        // y++ places the three buttons at world heights 200, 300 and 400. Each gets an Amount_Txt
        // child, which the inventory test reads as child 0.
        foreach (string b in new[] { "Magnum_Btn", "Shotgun_Btn", "Crossbow_Btn" }) Text("Amount_Txt", At(Img(b, inv), 100, 200 + 100 * y++, 0).transform);
        Obj("Inv_Select_Marker", inv);
        Obj("Start_Btn", canvas);
        Obj("StartBtn", canvas).AddComponent<StartBtn_Scr>();
        // Each frame and its handle share one point: the move stick is at 0.15,0.2 and the rotate
        // stick is at 0.85,0.2.
        Stick("MoveFrame", canvas, 0.15f, 0.2f);
        Stick("MoveHandle", canvas, 0.15f, 0.2f);
        Stick("RotateFrame", canvas, 0.85f, 0.2f);
        Stick("RotateHandle", canvas, 0.85f, 0.2f);
        Obj("CamButtons", canvas);
        Obj("CamMenu", canvas).AddComponent<CamMenu_Scr>();
        Obj("GameMenu", canvas);
        Transform gears = Obj("Gears", canvas).transform;
        Obj("GearBig", gears);
        Obj("GearSmall", gears);
        Obj("PlayerStatus_Btn", canvas).AddComponent<PlayerInfo>();

        // Door finds its parent through the Map tag, so Door works only after Build.
        Transform map = Obj("Map", null, "Map").transform;
        Obj("Ground", map, "Ground");
        // Tagged Colls, the wall stands at z 30, behind the zombie spawns at z 10 and 15. Its box
        // is 100 wide, 10 tall and 1 deep.
        GameObject wall = At(Obj("Wall", map, "Colls"), 0, 2, 30);
        wall.AddComponent<MeshRenderer>();
        wall.AddComponent<BoxCollider>().size = new Vector3(100, 10, 1);
        GameObject exit = At(Obj("Exit", map, "Finish_Path"), 30, 0, 0);
        exit.AddComponent<BoxCollider>();
        exit.AddComponent<MeshRenderer>();
        At(Obj("UnknownItem", map), 0, -100, 0).AddComponent<BoxCollider>();
        // With the default of three, the loot points sit at x -20 and z 0, 5 and 10. A count of
        // zero creates none.
        for (int i = 0; i < lootPoints; i++) At(Obj("LootPoint", map, "UnknownItemPoint"), -20, 0, 5 * i);
        At(Obj("Handgun", map), 3, 0, 3);
        Obj("ZSpawnControl", map, "ZSpawnControl");
        foreach (Vector3 p in zombieSpawns) At(Obj("ZSpawn", map, "Z_Respawn"), p.x, p.y, p.z).AddComponent<MeshRenderer>();
        // RespawnSpot is placed by world position, so its local offset under ZRespawnPoint at
        // (0,5,80) works out to (0,-5,0).
        GameObject respawn = At(Obj("ZRespawnPoint", map, "ZRespawnPoint"), 0, 5, 80);
        At(Obj("RespawnSpot", respawn.transform), 0, 0, 80);
        // Effect and marker objects are parked below the ground at y -50, out of view.
        foreach (string fx in new[] { "ZRespawn_Effect", "BloodSplash_Big", "BloodSplash_Small", "MeleeTarget", "Target", "Gold" }) At(Obj(fx, map), 0, -50, 0);
        foreach (string smoke in new[] { "BulletSmoke_Small", "BulletSmoke_Big" }) At(Obj(smoke, map), 0, -50, 0).AddComponent<ParticleSystem>();
        GameObject arrow = At(Obj("CrossArrow", map), 0, -200, 0);
        Obj("ArrowHead", arrow.transform).AddComponent<MeshRenderer>().enabled = false;
        Obj("ArrowBody", arrow.transform).AddComponent<MeshRenderer>().enabled = false;
        Obj("CrossTrail", arrow.transform);
        arrow.AddComponent<BoxCollider>();
        arrow.AddComponent<Rigidbody>();
        // The crossbow arrow starts at y -200 with both meshes hidden and its script disabled.
        arrow.AddComponent<CrossArrow_Scr>().enabled = false;

        GameObject player = Obj("Player", null, "Player");
        Transform pt = player.transform;
        Obj("PlayerSpawnPos", pt);
        // Because At sets world coordinates, Zomb_Dest lands on the player's spot at the origin.
        At(Obj("Zomb_Dest", pt), 0, 0, 0);
        foreach (string pose in new[] { "Idle", "Dead", "Bend", "Sleep", "Open", "Hold", "Plant" }) Obj("P1_" + pose, pt);
        // Nine weapons times three frames each gives 27 objects, from P1_Hammer1 to P1_Machete3.
        foreach (string w in new[] { "Hammer", "Handgun", "Magnum", "Shotgun", "Crossbow", "Knife", "Katana", "Axe", "Machete" })
            for (int f = 1; f <= 3; f++) Obj("P1_" + w + f, pt);
        GameObject ray = Obj("Handgun_Ray", pt);
        ray.transform.localPosition = new Vector3(0, 0, 0.5f);
        ray.AddComponent<LineRenderer>();
        // The hit markers are parented to the map, not the player, so they do not move with the
        // player.
        Obj("Handgun_RayHit", map);
        Obj("RayArrow_1", map);
        GameObject shotgunRay = Obj("Shotgun_Ray", pt);
        for (int i = 1; i <= 6; i++)
        {
            GameObject pellet = Obj("Shotgun_Ray" + i, shotgunRay.transform);
            pellet.transform.localPosition = new Vector3(0, 0, 0.5f);
            // For i from 1 to 6, (i - 3.5) * 4 gives yaws of -10, -6, -2, 2, 6 and 10 degrees: a
            // fan four degrees apart, symmetric about straight ahead.
            pellet.transform.localRotation = Quaternion.Euler(0, (i - 3.5f) * 4, 0);
            pellet.AddComponent<LineRenderer>();
            Obj("Shotgun_RayHit" + i, map);
        }
        Obj("CrossAim", pt).transform.localPosition = new Vector3(0, 0, 1);
        Obj("Magnum (1)", pt);
        Obj("Shotgun_", pt);
        FireBtn_Scr fire = player.AddComponent<FireBtn_Scr>();
        Texture[] doorTextures = new Texture[9];
        // Textures LockDoor_1 to LockDoor_9 are assigned to the nine fields in order. Door's
        // meshes use LockDoor_10 instead.
        for (int i = 0; i < 9; i++) doorTextures[i] = new Texture { name = "LockDoor_" + (i + 1) };
        fire.lockDoor_Texture_1 = doorTextures[0]; fire.lockDoor_Texture_2 = doorTextures[1]; fire.lockDoor_Texture_3 = doorTextures[2];
        fire.lockDoor_Texture_4 = doorTextures[3]; fire.lockDoor_Texture_5 = doorTextures[4]; fire.lockDoor_Texture_6 = doorTextures[5];
        fire.lockDoor_Texture_7 = doorTextures[6]; fire.lockDoor_Texture_8 = doorTextures[7]; fire.lockDoor_Texture_9 = doorTextures[8];
        player.AddComponent<PlayerAnim_Scr>();
        player.AddComponent<PlayerJoystick_Script>();
        player.AddComponent<PlayerCollision_Scr>();

        // The camera starts 20 up and 20 behind the player, who stands at the origin.
        GameObject cam = At(Obj("MainCamera"), 0, 20, -20);
        cam.AddComponent<Camera>();
        cam.AddComponent<CameraControl_Script>();
        Obj("ZController").AddComponent<Z_Controller>();
        Obj("SaveLoad").AddComponent<SaveLoad_Scr>();

        // All six managers share one object, so the tests reach each of them with
        // Get<T>("LevelManager").
        GameObject level = Obj("LevelManager");
        level.AddComponent<WeaponManager>();
        level.AddComponent<InvManager>();
        level.AddComponent<PlayerManager>();
        level.AddComponent<ItemsManager>();
        level.AddComponent<MapControl_Scr>();
        level.AddComponent<Manager_Scr>();
    }

    /// <summary>A door with both health meshes at full health, at the given place.</summary>
    public static GameObject Door(Vector3 position)
    {
        GameObject door = new GameObject("LockedDoor") { tag = "LockedDoor" };
        // The position is set after parenting, so it is a world position regardless of where Map
        // stands.
        door.transform.SetParent(GameObject.FindWithTag("Map").transform, false);
        door.transform.position = position;
        door.AddComponent<BoxCollider>().size = new Vector3(4, 10, 1);
        foreach (string part in new[] { "DoorHealth1", "DoorHealth2" })
        {
            var mesh = new GameObject(part);
            mesh.transform.SetParent(door.transform, false);
            // Both health meshes start with the texture LockDoor_10, the full-health state named
            // in the summary.
            mesh.AddComponent<MeshRenderer>().material.mainTexture = new Texture { name = "LockDoor_10" };
        }
        return door;
    }
}
