/*
 * Shared setup and helpers for the game tests, which find objects by name, drive the engine
 * through simulated time, clicks and touches, and read the save file back.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new game, with the save in its own temporary folder.
public abstract class GameTest : IDisposable
{
    readonly string folder = Directory.CreateTempSubdirectory().FullName;

    protected GameTest()
    {
        Scenes.Register();
        // Set before Configuracion.load, so loading and saving use the test's folder rather than
        // the user's.
        Application.persistentDataPath = folder;
        // Reset because pausing and dying set timeScale to 0, and the engine stays static from one
        // test to the next.
        Time.timeScale = 1;
        Engine.QuitCalled = false;
        Unaanim.varstatica = true;
        Configuracion.load();
    }

    public void Dispose() => Directory.Delete(folder, true);

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static void Load(string scene)
    {
        Engine.Load(scene);
        // The 0.1 s lets the load queued for the end of the frame take effect and the new scene
        // run its first frames.
        Engine.Run(0.1f);
    }

    // A level past its 7 s intro.
    protected static GameplayControl Play(string level)
    {
        Load(level);
        // With Load's 0.1 s this makes 7.1 s, just past the intro.
        Engine.Run(7f);
        return Find("gameplay").GetComponent<GameplayControl>();
    }

    protected static void Click(string target, string method, string argument = null) => Host.Click(Find(target), method, argument);

    protected static void Touch(string a, string b) => Engine.Touch(Find(a), Find(b));

    protected static string Text(string name) => Find(name).GetComponent<Text>().text;

    protected static bool Bool(string name, string parameter) => Find(name).GetComponentInChildren<Animator>().GetBool(parameter);

    protected static game Saved() =>
        JsonUtility.FromJson<game>(File.ReadAllText(Path.Combine(Application.persistentDataPath, "saved.gd")));
}
