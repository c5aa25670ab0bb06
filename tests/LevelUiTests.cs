// Level interface (inventory, camera, pause menu, tutorial, weather, scenery, melee marker,
// player messages, aspect scale) on the map scene of LevelScene, with what each adds.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelUiTests : HostTest
{
    /// <summary>
    /// The order matters: the second-run test expects entry 0, Handgun, to be the only practice
    /// weapon left.
    /// </summary>
    static readonly string[] weapons = { "Handgun", "Magnum", "Shotgun", "Crossbow", "Knife", "Machete", "Axe", "Katana" };

    /// <summary>
    /// Returns the index-th AudioSource on Audio_Effects, counted in the order LevelScene's Audio
    /// added them.
    /// </summary>
    static AudioSource Effect(int index) { return Sources("Audio_Effects")[index]; }

    /// <summary>Map_1's tutorial: its panel, arrow and targets, the practice weapons and the tutorial loot.</summary>
    static void Tutorial()
    {
        // Looks up Canvas, so this runs after LevelScene.Build. Tutorial_Scr is attached last,
        // once the children it looks for exist.
        Transform canvas = GameObject.Find("Canvas").transform;
        Transform panel = Obj("TutorialManager", canvas).transform;
        Obj("Tutorial_Frame", panel, typeof(Image));
        foreach (string t in new[] { "Tutorial_Title_Txt", "Tutorial_Speak_Txt", "Tutorial_Page_Txt" }) Obj(t, panel, typeof(Text));
        Obj("Tutorial_Previous_Btn", panel);
        Obj("Tutorial_Next_Btn", panel);
        Transform arrows = Obj("TutorialArrowManager", canvas).transform;
        Obj("TutorialArrow", arrows);
        int x = 0;
        // x += 100 places the four arrow points at x 100, 200, 300 and 400, all at height 50.
        foreach (string p in new[] { "ArrowHidePos", "ArrowCamPos", "ArrowMoveJoyPos", "ArrowFireJoyPos" }) LevelScene.At(Obj(p, arrows), x += 100, 50);
        Transform map1 = Obj("Map_1").transform;
        Transform set = Obj("Map1_Weapons", map1).transform;
        foreach (string w in weapons) Obj(w, set);
        Obj("ScavengeTutorial_Item", map1);
        panel.gameObject.AddComponent<Tutorial_Scr>();
    }

    [Fact]
    public void P9_inventory_opens_paused_and_holds_a_weapon()
    {
        LevelScene.Build();
        // Two frames let every script's Start run before the test presses anything.
        Frames(2);
        var inv = Get<InvManager>("LevelManager");
        // Shotgun ammo is set to zero before opening, so the expected counts are 5, 0 and 10, and
        // the Shotgun button turns red while the others stay white.
        Get<WeaponManager>("LevelManager").Shotgun_Ammo = 0;
        inv.Inv_Btn_Pressed();
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(new Vector3(960, 540, 0), Pos("Inv_Menu"));
        Assert.Equal(new[] { "5", "0", "10" }, Array.ConvertAll(new[] { "Magnum_Btn", "Shotgun_Btn", "Crossbow_Btn" }, b => GameObject.Find(b).transform.GetChild(0).GetComponent<Text>().text));
        Assert.Equal(Color.red, Get<Image>("Shotgun_Btn").color);
        Assert.Equal(Color.white, Get<Image>("Magnum_Btn").color);
        // A touch at the screen centre is set before choosing the Magnum.
        Input.touches = new[] { new Touch { position = new Vector2(960, 540) } };
        inv.Magnum_Btn_Pressed();
        Assert.Equal("Magnum", Get<FireBtn_Scr>("Player").holdingWeap);
        Assert.NotNull(GameObject.Find("P1_Magnum1"));
        // GameObject.Find skips inactive objects, so a null here means the Crossbow frame is
        // hidden or gone.
        Assert.Null(GameObject.Find("P1_Crossbow1"));
        Assert.Equal(Pos("Magnum_Btn"), Pos("Inv_Select_Marker"));
        inv.Close_Inv();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(new Vector3(100, 300, 0), Pos("Inv_Menu"));
        Assert.Equal("5", TextOf("PlayerAmmo"));
        Get<CamMenu_Scr>("CamMenu").CamMenu_Pressed();
        // Opening the inventory while camera mode is on is expected to remove the camera buttons
        // and keep the game paused.
        inv.Inv_Btn_Pressed();
        Assert.Null(GameObject.Find("CamButtons"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(new Vector3(960, 540, 0), Pos("Inv_Menu"));
    }

    [Fact]
    public void P10_camera_mode_zooms_orbits_and_follows_with_the_new_offset()
    {
        LevelScene.Build();
        Frames(2);
        var menu = Get<CamMenu_Scr>("CamMenu");
        var cam = Get<Camera>("MainCamera");
        Transform player = GameObject.Find("Player").transform, camera = cam.transform;
        menu.CamMenu_Pressed();
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(GameObject.Find("GameMenu"));
        Quaternion gear = GameObject.Find("GearBig").transform.rotation;
        menu.Cam_BtnsPressed("In");
        Frames(30);
        // After 30 frames of zooming in, the field of view must sit between 10.6 and 11. After 80
        // frames of zooming out, it must sit between 33 and 33.4.
        Assert.InRange(cam.fieldOfView, 10.6f, 11f);
        menu.Cam_BtnsPressed("Out");
        Frames(80);
        Assert.InRange(cam.fieldOfView, 33f, 33.4f);
        Assert.NotEqual(gear, GameObject.Find("GearBig").transform.rotation);
        Vector3 before = camera.position - player.position;
        menu.Cam_BtnsPressed("Left");
        Frames(50);
        menu.Cam_BtnsPressed("Right");
        Frames(25);
        menu.Cam_BtnsReleased();
        Assert.True(Effect(6).isPlaying);
        Vector3 after = camera.position - player.position;
        // 50 frames of Left and then 25 of Right must leave the camera's offset from the player
        // turned 30.25 degrees about the vertical axis, within 0.01.
        Assert.True((Quaternion.Euler(0, 30.25f, 0) * before - after).magnitude < 0.01f);
        menu.CamMenu_Pressed();
        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("Gears"));
        // After camera mode closes, a player moved 5 along x must be followed on the next frame at
        // the new offset.
        player.position += new Vector3(5, 0, 0);
        Frames();
        Assert.True((camera.position - player.position - after).magnitude < 0.01f);
    }

    [Fact]
    public void P11_pause_menu()
    {
        LevelScene.Build();
        Frames(2);
        var man = Get<Manager_Scr>("LevelManager");
        man.Handbook_Open();
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(Pos("ScreenCenter_Pos"), Pos("Handbook"));
        man.BackToMainMenu();
        Assert.Equal(Pos("ScreenCenter_Pos"), Pos("BackToMainMenu_Btn"));
        man.SnapShot_Pressed();
        Assert.True(File.Exists(Path.Combine(dataPath, "DeadAlone ScreenShot.png")));
        man.PauseMenu_Quit_Btn_Pressed();
        Assert.True(EngineHost.QuitRequested);
        // The restart is checked one frame later: TransitionScene is active and the time scale is
        // back to 1.
        man.RestartGame();
        Frames();
        Assert.Equal("TransitionScene", ActiveScene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void P12_tutorial_pages_on_the_first_run()
    {
        LevelScene.Build();
        Tutorial();
        Frames(2);
        // At the start the counter reads 0/46, and the practice weapons and scavenge item are
        // inactive, so Find returns null for them.
        Assert.Equal("0/46", TextOf("Tutorial_Page_Txt"));
        Assert.Null(GameObject.Find("Map1_Weapons"));
        Assert.Null(GameObject.Find("ScavengeTutorial_Item"));
        var tut = Get<Tutorial_Scr>("TutorialManager");
        Transform arrow = GameObject.Find("TutorialArrow").transform;
        for (int page = 1; page <= 46; page++)
        {
            tut.TutNext();
            Assert.Equal(page + "/46", TextOf("Tutorial_Page_Txt"));
            Assert.NotEqual(string.Empty, TextOf("Tutorial_Title_Txt"));
            Assert.NotEqual(string.Empty, TextOf("Tutorial_Speak_Txt"));
            if (page == 3) Assert.Equal(Pos("ArrowCamPos"), arrow.position);
            if (page == 7) Assert.NotNull(GameObject.Find("Map1_Weapons"));
            if (page == 8) Assert.Equal(Pos("Inv_Btn") + new Vector3(50, 0, 0), arrow.position);
            if (page == 40) Assert.Equal(Pos("Loot_Status") + new Vector3(50, 0, 0), arrow.position);
            if (page == 41) Assert.NotNull(GameObject.Find("ScavengeTutorial_Item"));
        }
        Assert.Equal("72 LEVELS", TextOf("Tutorial_Title_Txt"));
        Assert.Null(GameObject.Find("Tutorial_Next_Btn"));
        // Stepping back from page 46 must bring the Next button back.
        tut.TutPrev();
        Assert.Equal("45/46", TextOf("Tutorial_Page_Txt"));
        Assert.NotNull(GameObject.Find("Tutorial_Next_Btn"));
        tut.CloseTutorialPressed();
        Frames();
        Assert.Null(GameObject.Find("TutorialManager"));
        Assert.Null(GameObject.Find("TutorialArrowManager"));
        // On close, every practice weapon is expected to be detached from Map1_Weapons.
        foreach (string w in weapons) Assert.Null(GameObject.Find(w).transform.parent);
    }

    [Fact]
    public void Tutorial_is_skipped_on_a_second_run_keeping_only_the_handgun()
    {
        // Every scene load rebuilds the level and the tutorial. Open performs the first load, and
        // LoadScene loads Map1 again.
        SceneManager.sceneLoaded = (s, m) => { LevelScene.Build(); Tutorial(); };
        Open("Map1");
        Assert.NotNull(GameObject.Find("TutorialManager"));
        SceneManager.LoadScene("Map1");
        Frames();
        Transform set = GameObject.Find("Map1_Weapons").transform;
        // The practice weapons are captured after one frame, before the two frames that follow.
        // Later, Unity's == null reports them as destroyed.
        GameObject[] practice = Array.ConvertAll(weapons, w => set.Find(w).gameObject);
        Frames(2);
        Assert.Null(GameObject.Find("TutorialManager"));
        Assert.Null(GameObject.Find("TutorialArrowManager"));
        Assert.NotNull(GameObject.Find("ScavengeTutorial_Item"));
        Assert.Equal(practice[0], GameObject.Find("Handgun"));
        for (int i = 1; i < practice.Length; i++) Assert.True(practice[i] == null, weapons[i]);
    }

    [Theory]
    [InlineData(-1, 1f)]
    [InlineData(-2, 1f)]
    [InlineData(0, 1.82f)]
    [InlineData(1, 1.43f)]
    [InlineData(2, 1.43f)]
    [InlineData(3, 1.27f)]
    [InlineData(4, 0.64f)]
    public void P13_weather_sets_the_light_and_rain_brings_thunder(int weather, float intensity)
    {
        // Weather -1 leaves the Weather preference unset, and -2 leaves out the Rain child. Both
        // expect an intensity of 1.
        if (weather != -1) PlayerPrefs.SetString("Weather", "On");
        LevelScene.Build();
        GameObject effects = Obj("LevelEffects");
        if (weather != -2) Obj("Rain", effects.transform);
        Light light = Obj("Directional Light", typeof(Light)).GetComponent<Light>();
        effects.AddComponent<LevelEffects_Scr>();
        Frames();
        int seed = 0;
        while (new System.Random(seed).Next(0, 5) != weather && weather >= 0) seed++;
        // Seeding happens after the first frame, so it applies only to the frames that follow.
        UnityEngine.Random.InitState(seed);
        Frames(4);
        Assert.Equal(intensity, light.intensity);
        bool rainy = weather == 2 || weather == 4;
        // effects is compared with Unity's ==, so the check is false once the object is destroyed;
        // only rainy weathers keep it.
        Assert.Equal(rainy, effects != null);
        Assert.Equal(rainy, Effect(7).isPlaying);
        float brightest = 0;
        for (int i = 0; i < 50; i++, Frames()) brightest = Math.Max(brightest, light.intensity);
        // Over 50 frames, rain must flash the light up to 2.92 and start Effect(8). Without rain,
        // the brightest value stays at the set intensity.
        Assert.Equal(rainy ? 2.92f : intensity, brightest);
        Assert.Equal(rainy, Effect(8).isPlaying);
    }

    [Fact]
    public void P14_scenery_shows_by_distance_and_jump_collisions_only_in_listed_scenes()
    {
        // Creates an object named after its tag, tags it, and places it at height 1.75.
        GameObject Scenery(string tag, float x) { var go = LevelScene.At(Obj(tag), x, 1.75f); go.tag = tag; return go; }
        GameObject[] near = null, far = null;
        SceneManager.sceneLoaded = (s, m) =>
        {
            LevelScene.Build();
            Obj("ObjectsControl", GameObject.Find("Player").transform, typeof(ObjectsControl_Script));
            // Each far object sits one unit past its near counterpart on the opposite side: 40
            // against -41, 100 against -101, and 30 against -31.
            near = new[] { Scenery("Dist_Sml", 40), Scenery("Dist_Med", 100), Scenery("JumpHighCollision", 30), Scenery("JumpHighCollision", 0) };
            far = new[] { Scenery("Dist_Sml", -41), Scenery("Dist_Med", -101), Scenery("JumpHighCollision", -31) };
        };
        Open("Town");
        Assert.All(near, go => Assert.True(go.activeSelf));
        Assert.All(far, go => Assert.False(go.activeSelf));
        Open("Map1");
        // The jump collision at x 30, shown in Town, must be hidden in Map1, while the one at the
        // player's position stays shown.
        Assert.False(near[2].activeSelf);
        Assert.True(near[3].activeSelf);
    }

    [Fact]
    public void P15_melee_box_marks_a_zombie_while_inside()
    {
        LevelScene.Build();
        GameObject box = Obj("MeleeBox", GameObject.Find("Player").transform, typeof(BoxCollider), typeof(Melee_Scr));
        Frames(2);
        // After two frames a zombie clone tagged ZClone exists. SendMessage then calls the trigger
        // handlers directly.
        GameObject zombie = GameObject.FindWithTag("ZClone");
        box.SendMessage("OnTriggerEnter", zombie.GetComponent<Collider>());
        Transform marker = zombie.transform.Find("meleeTarget_Clone");
        Assert.Equal("MeleeTarg", marker.tag);
        Assert.Equal(zombie.transform.position, marker.position);
        box.SendMessage("OnTriggerExit", zombie.GetComponent<Collider>());
        Frames();
        // One frame passes before the check because Unity destroys objects at the end of the
        // frame.
        Assert.Null(zombie.transform.Find("meleeTarget_Clone"));
    }

    [Fact]
    public void P16_message_clears_after_its_delay_and_the_icon_slides_to_the_inventory()
    {
        LevelScene.Build();
        Frames(2);
        var info = Get<PlayerInfo>("PlayerStatus_Btn");
        // A delay of zero; the text must be one of the three Magnum lines.
        info.Ready_Message("Touched Magnum", 0);
        Assert.Contains(TextOf("PlayerInfo_Txt"), new[] { "Found a Magnum, Awesome!.", "A Magnum!, Exactly what i wanted!.", "Magnums will blast their brains out." });
        GameObject icon = GameObject.Find("AddToInv_Image");
        // The icon starts 190 to 200 right of Inv_Btn. After ten frames it must be 100 to 130
        // right, and after twenty more it must be destroyed.
        Assert.InRange(icon.transform.position.x, Pos("Inv_Btn").x + 190, Pos("Inv_Btn").x + 200);
        Frames(10, 0.1f);
        Assert.InRange(icon.transform.position.x, Pos("Inv_Btn").x + 100, Pos("Inv_Btn").x + 130);
        Frames(20, 0.1f);
        Assert.True(icon == null);
        Assert.NotNull(GameObject.Find("PlayerInfo_Txt"));
        // The text object still exists after 20 frames and is gone after 15 more, with its text
        // emptied.
        Frames(15, 0.1f);
        Assert.Null(GameObject.Find("PlayerInfo_Txt"));
        Assert.Equal(string.Empty, info.playerInfo_Txt_Txt.text);
        Vector3 start = info.transform.position;
        info.Hide_PlayerStatus_Btn("hide");
        Assert.Equal(Pos("Hide_Pos"), info.transform.position);
        info.Hide_PlayerStatus_Btn("show");
        Assert.Equal(start, info.transform.position);
    }

    [Fact]
    public void P17_scales_by_the_screen_aspect()
    {
        LevelScene.Build();
        Screen.width = 1600;
        Screen.height = 1200;
        GameObject logo = Obj("Logo", typeof(GUIAspectRatioScale));
        Frames();
        // 1600 by 1200 is 4:3, so the expected scale is 0.1 by about 0.133 by 1.
        Assert.Equal(new Vector3(0.1f, 0.1f * 4 / 3, 1), logo.transform.localScale);
    }
}
