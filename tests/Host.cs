// The host's part in the tests: an empty scene and data folder for each test, named objects with
// the real scripts on them, and frames.
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class HostTest : IDisposable
{
    protected readonly string dataPath;

    protected HostTest()
    {
        dataPath = Path.Combine(Path.GetTempPath(), "zombie-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dataPath);
        EngineHost.Reset(dataPath);
        EventSystem.current = new GameObject("EventSystem").AddComponent<EventSystem>();
        UnityEngine.Object.DontDestroyOnLoad(EventSystem.current);
    }

    public void Dispose() { Directory.Delete(dataPath, true); }

    /// <summary>A scene object with the given components, under an optional parent.</summary>
    protected static GameObject Obj(string name, Transform parent = null, params Type[] components)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        foreach (Type t in components) typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(go, null);
        return go;
    }

    protected static GameObject Obj(string name, params Type[] components) { return Obj(name, null, components); }

    protected static T Get<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }

    protected static string TextOf(string name) { return Get<UnityEngine.UI.Text>(name).text; }

    protected static void Frames(int count = 1, float seconds = 0.02f)
    {
        for (int i = 0; i < count; i++) EngineHost.Frame(seconds);
    }

    /// <summary>Loads a scene as a script does (at the end of the frame) and runs its Start frame.</summary>
    protected static void Open(string scene)
    {
        SceneManager.LoadScene(scene);
        Frames(2);
    }

    protected static Vector3 Pos(string name) { return GameObject.Find(name).transform.position; }

    protected static AudioSource[] Sources(string name) { return GameObject.Find(name).GetComponents<AudioSource>(); }

    protected static string ActiveScene { get { return SceneManager.GetActiveScene().name; } }

    protected static void Select(GameObject button) { EventSystem.current.SetSelectedGameObject(button); }

    /// <summary>An object with count AudioSources, as the audio scripts take them in order.</summary>
    protected static GameObject AudioObj(string name, Type script, int count)
    {
        GameObject go = Obj(name);
        for (int i = 0; i < count; i++) go.AddComponent<AudioSource>();
        typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(go, null);
        return go;
    }

    internal void WriteSave(Tutorial_Manager data)
    {
        using (FileStream file = File.Create(dataPath + "/Garbage.prt")) new BinaryFormatter().Serialize(file, data);
    }

    internal Tutorial_Manager ReadSave()
    {
        using (FileStream file = File.OpenRead(dataPath + "/Garbage.prt")) return (Tutorial_Manager)new BinaryFormatter().Deserialize(file);
    }
}
