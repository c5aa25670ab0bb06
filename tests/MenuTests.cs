// Main menu, developer page, options, updates, game end, mission handbook and manual, through the scripts.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : MenuScenes
{
    /// <summary>
    /// The property body runs on every access, so after Open loads a scene again this looks up the
    /// manager in the scene that is current then.
    /// </summary>
    static MainMenu_Scr Menu { get { return Get<MainMenu_Scr>("MainMenu_Manager"); } }

    /// <summary>
    /// Names are resolved in Buttons order, and M7 relies on that order by taking the first six;
    /// GameObject.Find returns null for a name with no active object.
    /// </summary>
    static GameObject[] MenuButtons() { return Buttons.Select(GameObject.Find).ToArray(); }

    /// <summary>
    /// A block counts as ticked when the Image on its CorrectBlock child is enabled, which is how
    /// the developer page marks a save or a weapon as present.
    /// </summary>
    static bool Tick(string block) { return GameObject.Find(block).transform.Find("CorrectBlock").GetComponent<Image>().enabled; }

    /// <summary>
    /// Each character is sent as its own one-character press, e.g. "12" becomes DevPassClick("1")
    /// and then DevPassClick("2").
    /// </summary>
    static void Type(Debug_Btn_Scr dev, string keys) { foreach (char c in keys) dev.DevPassClick(c.ToString()); }

    [Fact]
    public void M1_Opening_resets_time_and_keys_plays_the_page_turner_and_follows_the_music_choice()
    {
        // Time is frozen and a Doctor key is stored before opening, so the asserts that follow
        // show that opening the menu restored the time scale to 1 and removed the key.
        Time.timeScale = 0;
        PlayerPrefs.SetInt("Doctor", 1);
        Open("MainMenu");
        Assert.Equal(1, Time.timeScale);
        Assert.False(PlayerPrefs.HasKey("Doctor") || PlayerPrefs.HasKey("TestShot"));
        // Source 2 of MainMenu_Audio is the page-turner sound, which is checked again in H1.
        Assert.True(Sources("MainMenu_Audio")[2].isPlaying);
        Assert.Equal("On", PlayerPrefs.GetString("Music"));
        Assert.True(Sources("Music_Audio")[0].isPlaying);

        // The music object is kept from scene to scene and follows a saved "Off".
        GameObject music = GameObject.Find("Music_Audio");
        PlayerPrefs.SetString("Music", "Off");
        Open("MainMenu");
        // UnityEngine.Object equality compares instances, so this passes only if the same music
        // object outlived the reload rather than a new one being made.
        Assert.True(music == GameObject.Find("Music_Audio"));
        Assert.DoesNotContain(Sources("Music_Audio"), s => s.isPlaying);
    }

    [Fact]
    public void M2_Start_hides_the_menu_and_loads_Mission_Scene()
    {
        Open("MainMenu");
        // The frame and buttons are collected before Start is pressed, because GameObject.Find
        // does not return inactive objects.
        GameObject[] hidden = MenuButtons().Append(GameObject.Find("RefreshFrame")).ToArray();
        Menu.MainMenu_StartButton_Pressed();
        Shown(false, hidden);
        // ActiveScene is read only after Frames, since a Unity scene load takes effect on a later
        // frame.
        Frames();
        Assert.Equal("Mission_Scene", ActiveScene);
    }

    [Fact]
    public void M3_Refresh_frame_shows_hides_and_wipes_the_save_and_keys()
    {
        Open("MainMenu");
        GameObject[] buttons = MenuButtons();
        GameObject frame = GameObject.Find("RefreshFrame");
        Menu.Refresh_Show();
        // Showing a frame is checked by its position reaching Centre, not by its active flag.
        Assert.Equal(Centre, frame.transform.position);
        Shown(false, buttons);
        Menu.Refresh_Hide();
        Shown(false, frame);
        Shown(true, buttons);

        // A save and all five keys are put in place first, so that RefreshTheGame has something to
        // remove and the removal can be seen.
        WriteSave(new Tutorial_Manager { loc = 3 });
        string[] keys = { "Doctor", "Tut", "Version", "SkipVid", "Man" };
        foreach (string k in keys) PlayerPrefs.SetInt(k, 1);
        Menu.Refresh_Show();
        Menu.RefreshTheGame();
        Assert.False(File.Exists(dataPath + "/Garbage.prt"));
        // PlayerPrefs.HasKey is the predicate, so this passes only if none of the five keys is
        // left.
        Assert.DoesNotContain(keys, PlayerPrefs.HasKey);
        Shown(false, frame);
        Shown(true, buttons);
    }

    [Fact]
    public void M4_Quit_frame_cancel_and_okay()
    {
        Open("MainMenu");
        GameObject[] buttons = MenuButtons();
        Menu.Quit_Btn_Pressed();
        GameObject exit = GameObject.Find("ExitFrame");
        Assert.Equal(Centre, exit.transform.position);
        Shown(false, buttons);
        Menu.Quit_Btn_CancelPressed();
        Shown(false, exit);
        Shown(true, buttons);
        // Cancel must not request a quit, so the flag is checked as false before Okay is pressed.
        Assert.False(EngineHost.QuitRequested);
        Menu.Quit_Btn_OkayPressed();
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void M5_Options_Updates_Credits_load_their_scenes()
    {
        // Each pair holds a menu press and the scene it should load; the menu is opened again for
        // every pair because each press leaves it.
        var presses = new (Action<MainMenu_Scr>, string)[]
        {
            (m => m.Options_Btn_Pressed(), "OptionsScene"),
            (m => m.Updates_Btn_Pressed(), "UpdatesScene"),
            (m => m.Credits_Btn_Pressed(), "CreditsScene"),
        };
        foreach (var (press, scene) in presses)
        {
            Open("MainMenu");
            press(Menu);
            Frames();
            Assert.Equal(scene, ActiveScene);
        }
    }

    [Theory]
    [InlineData(1013, true)]
    [InlineData(0, false)] // none stored
    [InlineData(1014, false)]
    public void M6_Version_check_shows_the_update_message_only_for_a_stored_version_below_1014(int stored, bool shown)
    {
        // A stored value of 0 means the key is left unset. For 1013, which is below 1014, the
        // message sits at Centre and the five buttons are gone; for 1014 or no key it stays
        // hidden, and every case ends with Version at 1014.
        if (stored > 0) PlayerPrefs.SetInt("Version", stored);
        Open("MainMenu");
        Assert.Equal(shown, Pos("VersionMessage_Frame") == Centre);
        foreach (string b in new[] { "Start_Btn", "ExitGame_Btn", "Refresh_Btn", "Updates_Btn", "Developer_Btn" })
            Assert.Equal(shown, GameObject.Find(b) == null);
        Assert.NotNull(GameObject.Find("Options_Btn"));
        Assert.Equal(1014, PlayerPrefs.GetInt("Version"));
    }

    [Fact]
    public void M7_Developer_password_entry_limit_wrong_and_right_number_and_close()
    {
        Open("MainMenu");
        // Only the first six menu buttons are checked as hidden while the password is entered.
        GameObject[] buttons = MenuButtons().Take(6).ToArray();
        GameObject entry = Hidden("DevEnterPassword"), page = Hidden("AllDebugButtons");
        var dev = Get<Debug_Btn_Scr>("Developer_Btn");
        Menu.DeveloperPassOpen();
        Assert.True(entry.activeSelf);
        Assert.Equal(Centre, entry.transform.position);
        Shown(false, buttons);
        // While the entry is open, the developer button is turned off in three ways: not
        // interactable, image hidden and label hidden.
        Assert.False(Get<Button>("Developer_Btn").interactable || Get<Image>("Developer_Btn").enabled || Get<Text>("Dev_Text").enabled);

        // The right number with more digits after it: only 15 are taken, and they are wrong.
        Type(dev, "7719771977191234");
        // Sixteen digits are typed but only the first fifteen are kept, so the final "4" is
        // dropped and Enter leaves the page hidden.
        Assert.Equal("771977197719123", TextOf("DevPass_Txt"));
        dev.DevPassClick("Enter");
        Shown(false, page);
        // refreshAll empties the typed number.
        dev.DevPassClick("refreshAll");
        Assert.Equal("", TextOf("DevPass_Txt"));
        Type(dev, "7719771977198");
        // deleteBack removes the trailing "8", leaving the twelve digits "771977197719" that M8
        // also types, so Enter opens the page and closes the entry.
        dev.DevPassClick("deleteBack");
        dev.DevPassClick("Enter");
        Shown(true, page);
        Shown(false, entry);

        // ClosePassCheck hides the page and the entry together and undoes everything
        // DeveloperPassOpen switched off.
        dev.DevPassClick("ClosePassCheck");
        Shown(false, page, entry);
        Shown(true, buttons);
        Assert.True(Get<Button>("Developer_Btn").interactable && Get<Image>("Developer_Btn").enabled && Get<Text>("Dev_Text").enabled);
    }

    [Fact]
    public void M8_Developer_page_status_keypad_god_mode_and_delete_all()
    {
        // The save fields set what the page should show: MAP 5, GOLD 123, handgun and crossbow
        // ticked, and ammo 12, 0 and 7, with magnum at 0.
        WriteSave(new Tutorial_Manager { loc = 5, ply_has_Handgun = true, ply_Handgun_Ammos = 12, ply_has_Crossbow = true, ply_Crossbow_Ammos = 7, ply_Gold = 123 });
        Open("MainMenu");
        var dev = Get<Debug_Btn_Scr>("Developer_Btn");
        Menu.DeveloperPassOpen();
        Type(dev, "771977197719");
        dev.DevPassClick("Enter");
        Assert.Equal("MAP : 5", TextOf("Dev_Map_Txt"));
        Assert.Equal("GOLD : 123", TextOf("Dev_Gold_Txt"));
        Assert.True(Tick("NormalSaveBlock") && Tick("HandgunBlock") && Tick("CrossbowBlock"));
        Assert.False(Tick("MagnumBlock") || Tick("IAPSaveBlock") || Tick("TutorialSaveBlock"));
        Assert.Equal(new[] { "12", "0", "7" }, new[] { "Handgun", "Magnum", "Crossbow" }.Select(w => TextOf(w + "Ammo_Txt")));

        // The keypad builds "123", and "delete" drops the last digit, leaving "12".
        foreach (string k in new[] { "1", "2", "3", "delete" }) dev.MapKeyPressed(k);
        Assert.Equal("12", TextOf("DebugMapNumber_Txt"));
        dev.MapKeyPressed("new");
        Assert.Equal("", TextOf("DebugMapNumber_Txt"));
        // "new" cleared the number, so "4" and "2" build 42, and ChangeMap copies it to the map
        // label.
        foreach (string k in new[] { "4", "2", "ChangeMap" }) dev.MapKeyPressed(k);
        Assert.Equal("MAP : 42", TextOf("Dev_Map_Txt"));

        dev.GodMode_Pressed();
        // The save is read back after God mode, and loc is 42, so ChangeMap also wrote the map
        // into the save.
        Tutorial_Manager save = ReadSave();
        Assert.Equal(42, save.loc);
        Assert.True(save.ply_has_Katana && File.Exists(dataPath + "/CanDelete.prt"));
        // God mode ticks every weapon and sets each ammo count and the gold to 1000.
        Assert.True(Weapons.All(w => Tick(w + "Block") && TextOf(w + "Ammo_Txt") == "1000"));
        Assert.True(Tick("IAPSaveBlock") && Tick("TutorialSaveBlock"));
        Assert.Equal("GOLD : 1000", TextOf("Dev_Gold_Txt"));

        dev.DeleteAll_Pressed();
        // DeleteAll removes both save files and resets the page: no ticks, ammo 0, map 1 and gold
        // 0.
        Assert.False(File.Exists(dataPath + "/Garbage.prt") || File.Exists(dataPath + "/CanDelete.prt"));
        Assert.True(Weapons.All(w => !Tick(w + "Block") && TextOf(w + "Ammo_Txt") == "0"));
        Assert.False(Tick("NormalSaveBlock") || Tick("IAPSaveBlock") || Tick("TutorialSaveBlock"));
        Assert.Equal("MAP : 1", TextOf("Dev_Map_Txt"));
        Assert.Equal("GOLD : 0", TextOf("Dev_Gold_Txt"));
    }

    /// <summary>
    /// Options is reached through the menu button, not loaded directly, and two frames are run
    /// before the manager is looked up.
    /// </summary>
    static Options_Scr OpenOptions()
    {
        Open("MainMenu");
        Menu.Options_Btn_Pressed();
        Frames(2);
        return Get<Options_Scr>("Options_Manager");
    }

    [Fact]
    public void O1_Weather_on_and_off_set_the_key_and_move_the_marker()
    {
        Options_Scr options = OpenOptions();
        // With no Weather key the marker sits on Off; On creates the key and Off deletes it.
        Assert.Equal(Pos("WeatherEffects_Off_Btn"), Pos("WeatherEffects_Marker"));
        options.WeatherEffect_SwitchPressed("On");
        Assert.True(PlayerPrefs.HasKey("Weather"));
        Assert.Equal(Pos("WeatherEffects_On_Btn"), Pos("WeatherEffects_Marker"));
        options.WeatherEffect_SwitchPressed("Off");
        Assert.False(PlayerPrefs.HasKey("Weather"));
        Assert.Equal(Pos("WeatherEffects_Off_Btn"), Pos("WeatherEffects_Marker"));
    }

    [Fact]
    public void O2_Music_on_and_off_save_move_the_marker_and_play_or_stop()
    {
        // Options is opened directly with no Music choice saved, and the marker starts on On.
        Open("OptionsScene"); // no choice saved: music on
        Assert.Equal(Pos("Music_On_Btn"), Pos("Music_Marker"));
        // Weather is saved as an empty string, and the marker still shows On, so the key being
        // present counts, whatever its value.
        PlayerPrefs.SetString("Weather", "");
        PlayerPrefs.SetString("Music", "Off");
        Options_Scr options = OpenOptions();
        Assert.Equal(Pos("WeatherEffects_On_Btn"), Pos("WeatherEffects_Marker"));
        Assert.Equal(Pos("Music_Off_Btn"), Pos("Music_Marker"));
        // The sources are looked up once and reused, since the music object is kept from scene to
        // scene.
        AudioSource[] music = Sources("Music_Audio");
        Assert.DoesNotContain(music, s => s.isPlaying);

        options.MusicButton_SwitchPressed("On");
        Assert.Equal("On", PlayerPrefs.GetString("Music"));
        Assert.Equal(Pos("Music_On_Btn"), Pos("Music_Marker"));
        Assert.True(music[0].isPlaying);
        options.MusicButton_SwitchPressed("Off");
        Assert.Equal("Off", PlayerPrefs.GetString("Music"));
        Assert.Equal(Pos("Music_Off_Btn"), Pos("Music_Marker"));
        Assert.DoesNotContain(music, s => s.isPlaying);
    }

    [Fact]
    public void O3_Options_GoTo_MainMenu_loads_MainMenu()
    {
        OpenOptions().GoTo_MainMenu();
        Frames();
        Assert.Equal("MainMenu", ActiveScene);
    }

    [Fact]
    public void U1_Updates_and_game_end_go_back_to_MainMenu()
    {
        // Updates and game end each have their own back button, and both must lead to MainMenu.
        Open("UpdatesScene");
        Get<Updates_Scr>("Updates_Manager").BackToMainMenu();
        Frames();
        Assert.Equal("MainMenu", ActiveScene);
        Open("GameEndScene");
        Get<GameEndManager_Scr>("GameEnd_Manager").BackToMainMenu();
        Frames();
        Assert.Equal("MainMenu", ActiveScene);
    }

    /// <summary>
    /// When no subtitle is given, only the page counter is checked. StartsWith takes the expected
    /// prefix first, so the tip text only has to begin with the given heading.
    /// </summary>
    static void Page(string amount, string subtitle = null, string tip = null, string picture = null)
    {
        Assert.Equal(amount, TextOf("PageAmount_Txt"));
        if (subtitle == null) return;
        Assert.Equal(subtitle, TextOf("Subtitle_Txt"));
        Assert.StartsWith(tip, TextOf("Tip_Txt"));
        Assert.Equal(picture, Get<Image>("Tip_Image").sprite.name);
    }

    [Fact]
    public void H1_Handbook_opens_on_the_remembered_page_and_turns_pages_with_wrap_around()
    {
        Open("Mission_Scene");
        var book = Get<MissionScene_Scr>("MissionScene_Manager");
        Page("1/21", "THE MISSION", "OVERALL GOAL", "forestToCity");
        AudioSource turner = Sources("MainMenu_Audio")[2];
        // The turner is stopped first, so isPlaying after the turn proves that the page turn
        // played it.
        turner.Stop();
        // Prev on page 1 wraps to 21 and stores 21 in Man; Next on 21 later wraps back to 1.
        book.Page_Buttons("Prev");
        Page("21/21", "LOOT COUNT", "COUNTING LOOTS", "remainingLoots");
        Assert.Equal(21, PlayerPrefs.GetInt("Man"));
        Assert.True(turner.isPlaying);
        book.Page_Buttons("Prev");
        Page("20/21");
        book.Page_Buttons("Next");
        Page("21/21");
        book.Page_Buttons("Next");
        Page("1/21", "THE MISSION", "OVERALL GOAL", "forestToCity");
        book.Page_Buttons("Next");
        Assert.Equal(2, PlayerPrefs.GetInt("Man"));

        // Leaving and pressing Start again must reopen the handbook on page 2, the value last
        // stored in Man.
        book.GoTo_MainMenu();
        Frames();
        Assert.Equal("MainMenu", ActiveScene);
        Frames();
        Menu.MainMenu_StartButton_Pressed();
        Frames(2);
        Page("2/21", "THE GOAL", "FIND THE LOOTS", "loots_GetAll");
        Get<MissionScene_Scr>("MissionScene_Manager").GoTo_Loading_Scene();
        Frames();
        Assert.Equal("Loading_Scene", ActiveScene);
    }

    [Fact]
    public void N1_Manual_topic_sets_picture_title_and_arrow_and_goes_back()
    {
        // The manual test builds its own objects instead of opening a scene: an image, a title, an
        // arrow and two topic buttons, each with a RedArrowArea child at y 100 and 200.
        Obj("SceneImages", typeof(Image));
        Obj("Title_Txt", typeof(Text));
        Obj("RedArrow");
        var topics = new[] { "Zombies", "Loots" }.Select(n => Obj(n, typeof(Button))).ToArray();
        for (int i = 0; i < topics.Length; i++) Obj("RedArrowArea", topics[i].transform).transform.position = new Vector3(40, 100 * (i + 1), 0);
        var manual = Obj("Manual_Manager", typeof(Manual_Scr)).GetComponent<Manual_Scr>();
        Sprites(manual);
        Frames();
        // Loots is pressed before Zombies, so each press must change the picture, title and arrow
        // from what the last press set; the arrow moves to the chosen topic's area, e.g. Loots to
        // (40, 200, 0).
        foreach (var (topic, title, picture, y) in new[] { (topics[1], "LOOTS", "loots_Sprt", 200), (topics[0], "ZOMBIES", "zombies_Sprt", 100) })
        {
            // ButtonPressed takes no argument, so the topic is selected before it is called.
            Select(topic);
            manual.ButtonPressed();
            Assert.Equal(picture, Get<Image>("SceneImages").sprite.name);
            Assert.Equal(title, TextOf("Title_Txt"));
            Assert.Equal(new Vector3(40, y, 0), Pos("RedArrow"));
        }
        manual.BackToMainMenu();
        Frames();
        Assert.Equal("MainMenu", ActiveScene);
    }
}
