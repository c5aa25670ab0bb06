// The menu scenes' named objects with the real scripts on them, built when a scene loads.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public abstract class MenuScenes : HostTest
{
    protected static readonly string[] Buttons = { "Start_Btn", "ExitGame_Btn", "Options_Btn", "Refresh_Btn", "Updates_Btn", "Credits_Btn", "Developer_Btn" };
    protected static readonly string[] Weapons = { "Handgun", "Shotgun", "Magnum", "Crossbow", "Knife", "Axe", "Machete", "Katana" };
    protected static readonly Vector3 Centre = new Vector3(960, 540, 0);

    /// <summary>
    /// Every test instance sets the load callback, so each scene loaded during a test is built by
    /// its name.
    /// </summary>
    protected MenuScenes() { SceneManager.sceneLoaded = (scene, mode) => Build(scene.name); }

    static void Build(string scene)
    {
        // Music_Audio is created only when none is found, so a later load does not add a second
        // one while the first exists. MainMenu_Audio is created on every load.
        if (GameObject.Find("Music_Audio") == null) AudioObj("Music_Audio", typeof(Music_Audio_Scr), 2);
        AudioObj("MainMenu_Audio", typeof(MainMenuAudio_Scr), 3);
        switch (scene)
        {
            // A scene name not listed here gets only the audio objects.
            case "MainMenu": BuildMainMenu(); break;
            case "OptionsScene":
                Obj("WeatherEffects_Marker");
                Obj("Music_Marker");
                int x = 0;
                foreach (string b in new[] { "WeatherEffects_On_Btn", "WeatherEffects_Off_Btn", "Music_On_Btn", "Music_Off_Btn" })
                    Obj(b).transform.position = new Vector3(x += 100, 50, 0);
                Obj("Options_Manager", typeof(Options_Scr));
                break;
            case "Mission_Scene":
                foreach (string t in new[] { "PageAmount_Txt", "Tip_Txt", "Subtitle_Txt" }) Obj(t, typeof(Text));
                Obj("Tip_Image", typeof(Image));
                Sprites(Obj("MissionScene_Manager", typeof(MissionScene_Scr)).GetComponent<MissionScene_Scr>());
                break;
            case "UpdatesScene": Obj("Updates_Manager", typeof(Updates_Scr)); break;
            case "GameEndScene": Obj("GameEnd_Manager", typeof(GameEndManager_Scr)); break;
        }
    }

    static void BuildMainMenu()
    {
        Obj("ScreenCenterPos").transform.position = Centre;
        // Take(6) leaves out Developer_Btn, which is built next with its Button, Image and text.
        foreach (string n in new[] { "RefreshFrame", "ExitFrame", "VersionMessage_Frame" }.Concat(Buttons.Take(6))) Obj(n);
        GameObject dev = Obj("Developer_Btn", typeof(Button), typeof(Image));
        Obj("Dev_Text", dev.transform, typeof(Text));
        // The password entry and the developer page under a canvas, so the tests reach them while hidden.
        Transform canvas = Obj("Canvas").transform;
        Obj("DevPass_Txt", Obj("DevEnterPassword", canvas).transform, typeof(Text));
        Transform page = Obj("AllDebugButtons", canvas).transform;
        foreach (string b in Weapons.Concat(new[] { "NormalSave", "IAPSave", "TutorialSave" }))
            Obj("CorrectBlock", Obj(b + "Block", page).transform, typeof(Image));
        foreach (string t in Weapons.Select(w => w + "Ammo_Txt").Concat(new[] { "Dev_Map_Txt", "Dev_Gold_Txt", "DebugMapNumber_Txt" }))
            Obj(t, page, typeof(Text));
        // The text is set before Debug_Btn_Scr is attached, so the script sees this starting
        // value.
        page.Find("DebugMapNumber_Txt").GetComponent<Text>().text = "......";
        dev.AddComponent<Debug_Btn_Scr>();
        Obj("MainMenu_Manager", typeof(MainMenu_Scr));
        Obj("VersionChecker", typeof(VersionChecker_Scr));
    }

    /// <summary>Each Sprite field of a script gets a sprite named after the field, as set in the editor.</summary>
    protected static void Sprites(object script)
    {
        // GetFields() with no arguments returns public fields only, and only fields whose type is
        // exactly Sprite are filled.
        foreach (var f in script.GetType().GetFields().Where(f => f.FieldType == typeof(Sprite)))
            f.SetValue(script, new Sprite { name = f.Name });
    }

    /// <summary>
    /// Transform.Find with a plain name searches Canvas's direct children and also finds inactive
    /// ones, which GameObject.Find skips.
    /// </summary>
    protected static GameObject Hidden(string name) { return GameObject.Find("Canvas").transform.Find(name).gameObject; }

    protected static void Shown(bool on, params GameObject[] objs)
    {
        // Checks activeSelf against on for each object given; with no objects, nothing is checked.
        foreach (GameObject o in objs) Assert.Equal(on, o.activeSelf);
    }
}
