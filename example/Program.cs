// The host's part for a short run: it opens MainMenu with the real scripts on the objects they look
// up, runs its frames, presses Start and prints the scene that opens with its first page.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static GameObject Obj(string name, Transform parent = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    static GameObject Audio<T>(string name, int sources) where T : Component
    {
        GameObject go = Obj(name);
        for (int i = 0; i < sources; i++) go.AddComponent<AudioSource>();
        go.AddComponent<T>();
        return go;
    }

    static void BuildMainMenu()
    {
        if (GameObject.Find("Music_Audio") == null) Audio<Music_Audio_Scr>("Music_Audio", 1);
        Audio<MainMenuAudio_Scr>("MainMenu_Audio", 3);
        Obj("ScreenCenterPos").transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        Obj("RefreshFrame");
        Obj("ExitFrame");
        Obj("VersionMessage_Frame");
        foreach (string b in new[] { "Start_Btn", "ExitGame_Btn", "Options_Btn", "Refresh_Btn", "Updates_Btn", "Credits_Btn" }) Obj(b);
        GameObject dev = Obj("Developer_Btn");
        dev.AddComponent<Button>();
        dev.AddComponent<Image>();
        Obj("Dev_Text", dev.transform).AddComponent<Text>();
        GameObject pass = Obj("DevEnterPassword");
        Obj("DevPass_Txt", pass.transform).AddComponent<Text>();
        Obj("AllDebugButtons");
        dev.AddComponent<Debug_Btn_Scr>();
        Obj("MainMenu_Manager").AddComponent<MainMenu_Scr>();
        Obj("VersionChecker").AddComponent<VersionChecker_Scr>();
    }

    static void BuildMissionScene()
    {
        Audio<MainMenuAudio_Scr>("MainMenu_Audio", 3);
        foreach (string t in new[] { "PageAmount_Txt", "Tip_Txt", "Subtitle_Txt" }) Obj(t).AddComponent<Text>();
        Obj("Tip_Image").AddComponent<Image>();
        Obj("MissionScene_Manager").AddComponent<MissionScene_Scr>();
    }

    static void Main()
    {
        string data = Path.Combine(Path.GetTempPath(), "zombie-example-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(data);
        EngineHost.Reset(data);
        SceneManager.sceneLoaded = (scene, mode) =>
        {
            if (scene.name == "MainMenu") BuildMainMenu();
            else if (scene.name == "Mission_Scene") BuildMissionScene();
        };

        SceneManager.LoadScene("MainMenu");
        for (int i = 0; i < 10; i++) EngineHost.Frame();
        Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);

        GameObject.Find("MainMenu_Manager").GetComponent<MainMenu_Scr>().MainMenu_StartButton_Pressed();
        for (int i = 0; i < 10; i++) EngineHost.Frame();

        Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
        Console.WriteLine("Page " + GameObject.Find("PageAmount_Txt").GetComponent<Text>().text + ": "
            + GameObject.Find("Subtitle_Txt").GetComponent<Text>().text);
        Console.WriteLine(GameObject.Find("Tip_Txt").GetComponent<Text>().text);
        Directory.Delete(data, true);
    }
}
