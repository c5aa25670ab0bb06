// Level play in a map scene built by LevelScene, and the rules it rests on: door
// damage, ammo and health at zero, the exits from levels 1 and 72, and the exit save that the
// loading screen reads back.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds a map scene with LevelScene, drives it through touches and direct calls, and
/// checks objects, texts and the save. Collisions are sent with SendMessage rather than by physics.
/// </summary>
public class LevelPlayTests : HostTest
{
    static GameObject Player { get { return GameObject.Find("Player"); } }
    static FireBtn_Scr Fire { get { return Get<FireBtn_Scr>("Player"); } }
    static WeaponManager Weapons { get { return Get<WeaponManager>("LevelManager"); } }
    static Z_Controller Zc { get { return Get<Z_Controller>("ZController"); } }

    /// <summary>
    /// One frame after building runs the scene's Start.
    /// </summary>
    static void Level(int loot = 3) { LevelScene.Build(loot); Frames(); }

    static void Play() { Get<StartBtn_Scr>("StartBtn").StartGame_Pressed(); Frames(); }

    /// <summary>
    /// This replaces the whole touch list, so any earlier finger is gone.
    /// </summary>
    static void Touch(float x, float y, TouchPhase phase = TouchPhase.Began)
    {
        Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
    }

    // One finger on an inventory button.
    static void Hold(Action<InvManager> press)
    {
        // The press runs while one finger is down at the screen centre (960, 540). The list is
        // emptied afterwards so later frames see no finger.
        Touch(960, 540);
        press(Get<InvManager>("LevelManager"));
        Input.touches = new Touch[0];
    }

    /// <summary>
    /// Press and release happen in the same frame, so a weapon fires without any aiming frames.
    /// </summary>
    static void Shot() { Fire.Rotate_Fire_Pressed(); Fire.Rotate_Fire_Released(); }

    static void Contact(GameObject to, GameObject other, string message = "OnTriggerEnter")
    {
        // This calls the trigger method directly with the other object's collider, so no physics
        // step is needed.
        to.SendMessage(message, other.GetComponent<Collider>());
    }

    static bool Playing(string name, int source) { return Sources(name)[source].isPlaying; }

    static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 1e-3f, expected + " != " + actual); }

    [Fact]
    public void P1_level_start_sets_up_loot_save_walls_player_weapon_zombies_and_status()
    {
        WriteSave(new Tutorial_Manager { loc = 5, ply_Magnum_Ammos = 7, ply_Shotgun_Ammos = 2, ply_Crossbow_Ammos = 4 });
        // The Doctor flag raises the starting health (6 below) and is consumed at start.
        PlayerPrefs.SetInt("Doctor", 1);
        Level();
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("UnknownItem").Length);
        Assert.Equal("3", TextOf("LootAmount_Txt"));
        Assert.Equal(5, Get<Manager_Scr>("LevelManager").playerIsAt);
        Assert.Equal((7, 2, 4), (Weapons.Magnum_Ammo, Weapons.Shotgun_Ammo, Weapons.Crossbow_Ammo));
        GameObject wall = GameObject.Find("Wall");
        Assert.Equal("Solid", wall.tag);
        Assert.False(wall.GetComponent<Renderer>().enabled);
        Assert.Equal(1.75f, Player.transform.position.y);
        Assert.Null(GameObject.Find("Handgun"));
        Assert.Equal("Crossbow", Fire.holdingWeap);
        Assert.NotNull(GameObject.Find("P1_Crossbow1"));
        Near(new Vector3(960, 540, 0), GameObject.Find("Start_Btn").transform.position);
        // 29 pooled zombies wait inactive, beside the three clones placed on the spawn points.
        Assert.Equal(29, Zc.z_Zombies.Count(z => !z.activeSelf));
        Assert.All(LevelScene.zombieSpawns, p => Assert.Contains(Zc.z_CloneZomb, z => z.transform.position == p));
        Assert.All(Zc.ZombSpd, s => Assert.InRange(s, 2.5f, 4f));
        Assert.Equal(new[] { 10, 10, 10 }, Zc.ZombLife);
        Assert.Null(GameObject.Find("MoveHandle"));
        Assert.Null(GameObject.Find("RotateHandle"));
        Assert.Equal("6", TextOf("PlayerHealth"));
        Assert.False(PlayerPrefs.HasKey("Doctor"));
        // The shown ammo is the held crossbow's 4 from the save.
        Assert.Equal("4", TextOf("PlayerAmmo"));
    }

    [Fact]
    public void Level_starts_as_without_a_save_when_the_save_cannot_be_read()
    {
        File.WriteAllText(dataPath + "/Garbage.prt", "not a save");
        Level();
        // An unreadable save falls back to level 1 with the default 5 magnum ammo.
        Assert.Equal((1, 5), (Get<Manager_Scr>("LevelManager").playerIsAt, Weapons.Magnum_Ammo));
        Near(new Vector3(960, 540, 0), GameObject.Find("Start_Btn").transform.position);
    }

    [Fact]
    public void P2_start_button_plays_its_sound_starts_zombies_shows_sticks_and_goes()
    {
        Level();
        Transform zombie = Zc.z_CloneZomb[0].transform;
        Vector3 from = zombie.position;
        Frames(3);
        // Before Start is pressed, zombies hold their place across frames.
        Assert.True(zombie.position == from);
        Assert.False(Playing("Audio_Effects", 2));
        Play();
        Frames(2);
        Assert.True(Playing("Audio_Effects", 2));
        // After Start, the zombie walks toward −z, toward the player.
        Assert.True(zombie.position.z < from.z);
        Assert.Null(GameObject.Find("Start_Btn"));
        Assert.Null(GameObject.Find("StartBtn"));
        // The handles sit at fractions of the screen: 0.15 × 1920 = 288 and 0.2 × 1080 = 216 give
        // the move stick's centre.
        Near(new Vector3(0.15f, 0.2f, 0), GameObject.Find("MoveHandle").transform.position);
        Near(new Vector3(0.85f, 0.2f, 0), GameObject.Find("RotateHandle").transform.position);
    }

    [Fact]
    public void P3_move_stick_turns_the_player_by_stick_angle_plus_camera_yaw_and_walks_it_forward()
    {
        Level();
        Play();
        GameObject.Find("MainCamera").transform.rotation = Quaternion.Euler(30, 90, 0);
        // The finger is 90 px right of and 90 px above the move stick's centre.
        Touch(288 + 90, 216 + 90);
        Frames(2);
        Vector3 from = Player.transform.position;
        Frames();
        // Angle = atan2(90/1920, 90/1080) ≈ 29.4° plus the camera yaw of 90°, about 119.4°.
        Assert.Equal(Mathf.Atan2(90f / 1920, 90f / 1080) * Mathf.Rad2Deg + 90, Player.transform.eulerAngles.y, 1e-2);
        // At 4.5 units per second over a 0.02 s frame, the player moves 0.09 units along its
        // forward.
        Near(Player.transform.forward * 4.5f * 0.02f, Player.transform.position - from);

        // a second finger on the aim stick goes without ending on its handle: that stick lets go
        Input.touches = new[] { Input.touches[0], new Touch { position = new Vector2(1632, 216), phase = TouchPhase.Began } };
        Frames();
        PlayerJoystick_Script sticks = Get<PlayerJoystick_Script>("Player");
        Assert.True(sticks.isMoving && sticks.isRotating);
        // Only the move finger remains, now Stationary, so the aim stick is released.
        Touch(288 + 90, 216 + 90, TouchPhase.Stationary);
        Frames();
        Assert.True(sticks.isMoving && !sticks.isRotating);
    }

    [Fact]
    public void P4_aim_stick_aims_and_slows_zombies_release_fires_magnum_one_ray_shotgun_seven_and_prompts_without_weapon()
    {
        Level();
        Play();
        Hold(i => i.Magnum_Btn_Pressed());
        // 1632 = 0.85 × 1920 is the aim stick's centre.
        Touch(1632, 216);
        Frames(2);
        GameObject ahead = Zc.z_CloneZomb[0];
        Assert.Equal("Aim", Fire.fireState);
        Assert.NotNull(GameObject.Find("Handgun_Ray"));
        // Aiming the magnum slows zombies to a quarter of their speed.
        Assert.Equal(Zc.ZombSpd[0] / 4, ahead.GetComponent<NavMeshAgent>().speed);
        Touch(1632, 216, TouchPhase.Ended);
        Frames();
        Assert.Equal("DestroyedZombie", ahead.name);
        Assert.True(ahead.GetComponent<Rigidbody>().velocity.z > 0);
        // The killed zombie is replaced from the pool at the respawn spot.
        Near(GameObject.Find("RespawnSpot").transform.position, Zc.z_CloneZomb[0].transform.position);
        Assert.NotNull(GameObject.Find("ZRespawn_Effect(Clone)"));
        // Magnum ammo goes from the default 5 to 4.
        Assert.Equal("4", TextOf("PlayerAmmo"));
        Assert.Null(GameObject.Find("Handgun_Ray"));
        // The magnum casts one ray, so the shotgun's ray hits stay at the origin.
        Near(Vector3.zero, GameObject.Find("Shotgun_RayHit1").transform.position);

        Hold(i => i.Shotgun_Btn_Pressed());
        ParticleSystem smoke = Get<ParticleSystem>("BulletSmoke_Small");
        int puffs = smoke.particleCount;
        Touch(1632, 216);
        Frames(2);
        Touch(1632, 216, TouchPhase.Ended);
        Frames();
        // Eight puffs: seven rays on the wall at z 29.5, plus one at the barrel.
        Assert.Equal(puffs + 8, smoke.particleCount); // seven rays on the wall, one at the barrel
        foreach (string hit in Enumerable.Range(1, 6).Select(i => "Shotgun_RayHit" + i).Append("Handgun_RayHit"))
            Assert.Equal(29.5f, GameObject.Find(hit).transform.position.z, 1e-3);
        Assert.Equal("2", TextOf("PlayerAmmo"));

        // With no weapon held but weapons owned, the prompt points to the inventory.
        Fire.holdingWeap = string.Empty;
        Touch(1632, 216);
        Frames(1, 0.0001f); // the message clears after 200 such frames' time
        Assert.Contains(TextOf("PlayerInfo_Txt"), new[] { "Open Inventory and choose a Weapon.", "Select a Weapon from the Inventory.", "Choose a Weapon from Inventory." });
        Input.touches = new Touch[0];
        Frames(2);
        WeaponManager w = Weapons;
        // Owning nothing gives a different set of prompts.
        w.has_Handgun = w.has_Shotgun = w.has_Magnum = w.has_Crossbow = w.has_Katana = w.has_FireAxe = w.has_Knife = w.has_Machete = false;
        Touch(1632, 216);
        Frames();
        Assert.Contains(TextOf("PlayerInfo_Txt"), new[] { "Look for a Weapon.", "I need a Weapon.", "Can't fire without a Weapon." });
    }

    [Fact]
    public void P5_bolt_flies_where_the_player_faces_stops_at_a_wall_kills_a_zombie_goes_at_the_border_and_is_picked_up()
    {
        // No frame runs here, so the border and the turned aim exist before Start.
        LevelScene.Build();
        GameObject.Find("CrossAim").transform.localRotation = Quaternion.Euler(0, 180, 0); // the bolt flies along its -z
        GameObject border = Obj("MapBorder", typeof(BoxCollider));
        border.tag = "MapBorder";
        Frames();
        Play();
        Touch(1632 + 90, 216); // the aim stick turns the player to +x
        Frames(2);
        Touch(1632 + 90, 216, TouchPhase.Ended);
        Frames();
        GameObject bolt = GameObject.Find("CloneArrow");
        Vector3 from = bolt.transform.position;
        Frames(2);
        // Two frames at 20 units per second and 0.02 s each move the bolt 0.8 along +x.
        Near(new Vector3(2 * 20 * 0.02f, 0, 0), bolt.transform.position - from);

        // The wall stops the bolt and leaves it as a reusable bolt. Crossbow ammo drops from 10 to
        // 9.
        Contact(bolt, GameObject.Find("Wall"));
        Frames();
        Assert.Equal("Reusable_CrossArrow", bolt.name);
        Assert.False(bolt.GetComponent<CrossArrow_Scr>().enabled);
        Assert.True(bolt.transform.Find("ArrowHead").GetComponent<Renderer>().enabled);
        Assert.True(Playing("Audio_Effects", 3));
        Assert.Equal(9, Weapons.Crossbow_Ammo);
        // Touching the stopped bolt picks it up, bringing the ammo back to 10, and the bolt is
        // removed the next frame.
        Contact(Player, bolt);
        Assert.Equal("10", TextOf("PlayerAmmo"));
        Frames();
        Assert.True(bolt == null);

        GameObject zombie = Zc.z_CloneZomb[1];
        Shot();
        bolt = GameObject.Find("CloneArrow");
        Contact(bolt, zombie);
        Assert.Equal("DestroyedZombie", zombie.name);
        Assert.Equal("Reusable_CrossArrow", bolt.name);
        Assert.True(bolt.GetComponent<Collider>().enabled);
        // A bolt that kills stays at the zombie, 0.1 below it, and can still be picked up.
        Near(zombie.transform.position - new Vector3(0, 0.1f, 0), bolt.transform.position);

        Shot();
        bolt = GameObject.Find("CloneArrow");
        Contact(bolt, border);
        Frames();
        Assert.True(bolt == null);
        // A bolt at the border is removed, not kept for reuse. Ammo goes 10 → 9 (zombie shot) → 8.
        Assert.Equal(8, Weapons.Crossbow_Ammo);
    }

    [Fact]
    public void P6_zombies_walk_to_the_player_slowed_while_aiming_and_one_that_reaches_it_is_replaced_for_one_health()
    {
        Level();
        Play();
        Frames();
        GameObject z = Zc.z_CloneZomb[0];
        NavMeshAgent agent = z.GetComponent<NavMeshAgent>();
        Vector3 from = z.transform.position;
        Frames();
        Near(GameObject.Find("Zomb_Dest").transform.position, agent.destination);
        Assert.Equal(Zc.ZombSpd[0], agent.speed);
        // The distance per frame is the speed times 0.02 s.
        Assert.Equal(Zc.ZombSpd[0] * 0.02f, Vector3.Distance(from, z.transform.position), 1e-4);
        Fire.Rotate_Fire_Pressed();
        Frames();
        // The default crossbow slows zombies to a quarter while aiming, and the shotgun below
        // slows them to a third.
        Assert.Equal(Zc.ZombSpd[0] / 4, agent.speed);
        Fire.Reset_FireState();
        Hold(i => i.Shotgun_Btn_Pressed());
        Fire.Rotate_Fire_Pressed();
        Frames();
        Assert.Equal(Zc.ZombSpd[0] / 3, agent.speed);
        Fire.Reset_FireState();

        // Up to 200 frames of 0.05 s, 10 s in all, for the zombie to reach the player.
        for (int i = 0; i < 200 && z != null; i++) Frames(1, 0.05f);
        Assert.True(z == null);
        Assert.Equal("2", TextOf("PlayerHealth"));
        // The zombie that reached the player is replaced at the respawn spot with full life 10.
        Near(GameObject.Find("RespawnSpot").transform.position, Zc.z_CloneZomb[0].transform.position);
        Assert.Equal(10, Zc.ZombLife[0]);
    }

    [Fact]
    public void P7_pickups_ammo_box_roof_loot_the_last_opening_the_path_panel_paused_and_tutorial_loot()
    {
        Level();
        GameObject depo = Obj("AmmoDepo", typeof(BoxCollider));
        depo.tag = "AmmoDepo";
        GameObject roof = Obj("Roof", typeof(BoxCollider), typeof(MeshRenderer));
        roof.tag = "Roof";
        Obj("Tile", roof.transform, typeof(MeshRenderer));
        GameObject tutorial = Obj("Tutorial_Loots", typeof(BoxCollider));

        Contact(Player, depo);
        // The depot refills magnum to 10–14 and shotgun to 4–7.
        Assert.InRange(Weapons.Magnum_Ammo, 10, 14);
        Assert.InRange(Weapons.Shotgun_Ammo, 4, 7);
        Assert.Equal("15", TextOf("PlayerAmmo"));
        Assert.True(Playing("Audio_Effects", 5));
        Assert.Equal("Refilled Ammos.", TextOf("PlayerInfo_Txt"));

        Renderer[] roofs = { roof.GetComponent<Renderer>(), roof.transform.GetChild(0).GetComponent<Renderer>() };
        // Entering the roof's trigger hides the roof and its child renderers, and leaving shows
        // them again.
        Contact(Player, roof);
        Assert.All(roofs, r => Assert.False(r.enabled));
        Contact(Player, roof, "OnTriggerExit");
        Assert.All(roofs, r => Assert.True(r.enabled));

        Text count = Get<Text>("LootAmount_Txt");
        GameObject[] loot = GameObject.FindGameObjectsWithTag("UnknownItem");
        Contact(Player, loot[0]);
        Frames();
        Assert.Equal("2", count.text);
        Assert.True(Playing("Audio_Effects", 0));
        Assert.NotNull(GameObject.Find("lootSunClone"));
        Contact(Player, loot[1]);
        Frames();
        // The last loot plays sound 1, shows the exit path and its panel, and pauses time at 0.
        Contact(Player, loot[2]);
        Frames();
        Assert.Equal("0", count.text);
        Assert.True(Playing("Audio_Effects", 1));
        Assert.True(GameObject.FindWithTag("Finish_Path").GetComponent<MeshRenderer>().enabled);
        Assert.Equal("LEVEL 1\nESCAPE PATH UNLOCKED", GameObject.Find("pathsUnlockedClone").transform.Find("PathUnlocked_Txt").GetComponent<Text>().text);
        Assert.Equal(0, Time.timeScale);

        Contact(Player, tutorial);
        Frames();
        // Touching tutorial loot removes it and shows its panel at the screen centre.
        Assert.True(tutorial == null);
        Near(new Vector3(960, 540, 0), GameObject.Find("tutorial_LootsClone").transform.position);
    }

    // Takes the level's only loot, then the exit (first touched while hidden, when it does nothing);
    // returns the log of the exit frame.
    string ExitFrom(int level)
    {
        // Level 1 runs with no save, so its values are the defaults.
        if (level > 1) WriteSave(new Tutorial_Manager { loc = level, ply_Crossbow_Ammos = 6 });
        Level(1);
        Obj("CustomEvent_Manager", typeof(CustomEvents_Scr));
        GameObject exit = GameObject.FindWithTag("Finish_Path");
        string scene = ActiveScene;
        Contact(Player, exit);
        Frames();
        // Touching the exit before the loot is taken leaves the scene unchanged.
        Assert.Equal(scene, ActiveScene);
        Contact(Player, GameObject.FindWithTag("UnknownItem"));
        Frames();
        TextWriter console = Console.Out;
        var log = new StringWriter();
        // Console output of the exit frame is captured, and it is restored in finally even if the
        // frame throws.
        Console.SetOut(log);
        try
        {
            Contact(Player, exit);
            Frames();
        }
        finally { Console.SetOut(console); }
        // Taking the exit sets time running again after the paused path panel.
        Assert.Equal(1, Time.timeScale);
        return log.ToString();
    }

    [Fact]
    public void P8_exit_sends_the_event_saves_the_next_level_loads_Video_Scene_and_the_loading_screen_reads_it()
    {
        // Leaving level 5 logs its event and saves level 6, keeping the crossbow ammo at 6.
        Assert.Contains("Level_Completed: Level=5", ExitFrom(5));
        Assert.Equal("Video_Scene", ActiveScene);
        Assert.Equal((6, 6), (ReadSave().loc, ReadSave().ply_Crossbow_Ammos));
        Obj("LevelTitle_Txt", typeof(Text));
        Obj("Level_Txt", typeof(Text));
        // These objects give the loading screen's script its texts in the current scene, so it
        // reads the new save back.
        Obj("LoadingScene", typeof(LoadingScene_Scr));
        Frames();
        Assert.Equal("Level 6/72", TextOf("Level_Txt"));
        Assert.Equal("OLD GRAVEYARD", TextOf("LevelTitle_Txt"));
    }

    [Fact]
    public void Exit_from_level_1_sends_no_event_and_from_level_72_ends_the_game_unsaved()
    {
        Assert.DoesNotContain("Level_Completed", ExitFrom(1));
        // Level 1 saves level 2 without logging an event.
        Assert.Equal(2, ReadSave().loc);
        Assert.Contains("Level_Completed: Level=72", ExitFrom(72));
        Assert.Equal("GameEndScene", ActiveScene);
        // Level 72 logs the event but leaves the saved level at 72 and loads the end scene.
        Assert.Equal(72, ReadSave().loc);
    }

    [Fact]
    public void Door_steps_its_texture_down_per_hit_and_breaks_at_the_last_dropping_its_bolts()
    {
        LevelScene.Build();
        GameObject door = LevelScene.Door(new Vector3(0, 0, 5));
        Frames();
        Renderer[] meshes = { door.transform.Find("DoorHealth1").GetComponent<Renderer>(), door.transform.Find("DoorHealth2").GetComponent<Renderer>() };
        Hold(i => i.Magnum_Btn_Pressed());
        Shot();
        // One magnum hit lowers the door's texture to LockDoor_9.
        Assert.All(meshes, m => Assert.Equal("LockDoor_9", m.material.mainTexture.name));
        Hold(i => i.Shotgun_Btn_Pressed());
        Shot(); // all seven rays hit the door
        // The shotgun's seven rays take it down to LockDoor_2.
        Assert.All(meshes, m => Assert.Equal("LockDoor_2", m.material.mainTexture.name));
        Hold(i => i.Crossbow_Btn_Pressed());
        Shot();
        Contact(GameObject.Find("CloneArrow"), door);
        Assert.All(meshes, m => Assert.Equal("LockDoor_1", m.material.mainTexture.name));
        Transform bag = GameObject.Find("Door_Arrowbag").transform;
        // Bolts that hit the door gather in a bag under the door.
        Assert.Equal(door.transform, bag.parent);
        Shot();
        Contact(GameObject.Find("CloneArrow"), door);
        Frames();
        Assert.True(door == null);
        Assert.Equal(GameObject.FindWithTag("Map").transform, bag.parent);
        // When the door breaks, its bag moves to the map with the two bolts, each dropped near
        // where the door stood.
        Assert.Equal(2, bag.childCount);
        foreach (Transform bolt in bag)
        {
            Assert.Equal("Reusable_CrossArrow", bolt.name);
            Assert.InRange(bolt.position.x, 0.5f, 2f);
            Assert.Equal(0.5f, bolt.position.y, 1e-3);
            Assert.InRange(bolt.position.z, 5.5f, 7f);
        }
    }

    [Fact]
    public void Ammo_at_zero_turns_the_weapon_red_and_the_next_press_says_out_of_ammo()
    {
        WriteSave(new Tutorial_Manager { loc = 1, ply_Magnum_Ammos = 1 });
        Level();
        Hold(i => i.Magnum_Btn_Pressed());
        Shot();
        Assert.Equal("0", TextOf("PlayerAmmo"));
        Assert.Equal(Color.red, Get<Image>("Magnum_Btn").color);
        Fire.Rotate_Fire_Pressed();
        // Pressing with no ammo leaves the state Ready and shows an out-of-ammo line.
        Assert.Equal("Ready", Fire.fireState);
        Assert.Contains(TextOf("PlayerInfo_Txt"), new[] { "Out of Ammos!!!.", "I need more ammos!.", "No more Ammos!!!." });

        // an aim whose finger left off the stick fires no empty weapon taken after it
        Play();
        Weapons.Magnum_Ammo = 1;
        Touch(1632, 216);
        Frames(2);
        // The finger is lifted without an Ended phase.
        Input.touches = new Touch[0];
        Frames();
        Hold(i => i.Crossbow_Btn_Pressed());
        Touch(1632, 216);
        Frames(2);
        Touch(1632, 216, TouchPhase.Ended);
        Frames();
        // The crossbow has 0 ammo, so the later release neither fires nor leaves the aim state.
        Assert.Equal((0, "Ready"), (Weapons.Crossbow_Ammo, Fire.fireState));
        Assert.Null(GameObject.Find("CloneArrow"));
    }

    [Fact]
    public void Health_at_zero_hides_the_interface_shows_the_death_button_and_stops_the_zombies()
    {
        Level();
        Play();
        // Up to 400 frames of 0.05 s, 20 s in all, for the health to run out.
        for (int i = 0; i < 400 && GameObject.Find("PlayerDied_Btn") == null; i++) Frames(1, 0.05f);
        Assert.Equal(0, Get<PlayerManager>("LevelManager").plyHealth);
        Near(new Vector3(960, 540, 0), GameObject.Find("PlayerDied_Btn").transform.position);
        foreach (string hidden in new[] { "PlayerStatus_Info", "Loot_Status", "Inv_Menu", "MoveHandle", "RotateHandle" })
            Assert.Null(GameObject.Find(hidden));
        // Time stops at 0, so the zombies stay where they were over the next frames.
        Assert.Equal(0, Time.timeScale);
        Vector3[] at = Zc.z_CloneZomb.Select(z => z.transform.position).ToArray();
        Frames(5);
        Assert.Equal(at, Zc.z_CloneZomb.Select(z => z.transform.position));
        Time.timeScale = 1; // even with time running again, a zombie at the player no longer hits
        GameObject first = Zc.z_CloneZomb[0];
        first.transform.position = Player.transform.position;
        Frames(2);
        // A zombie at the dead player is neither replaced nor able to lower health below 0.
        Assert.True(first != null);
        Assert.Equal(0, Get<PlayerManager>("LevelManager").plyHealth);
    }
}
