using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one global state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the start's scenes as a player would: loads one on a fresh engine, presses, waits.
/// </summary>
public static class Game
{
    public const float Frame = EngineHost.FrameLength;

    // A fresh engine and store, the prefs set, then the scene loaded and its first frame run.
    public static void Load(int scene, params (string Key, int Value)[] prefs)
    {
        EngineHost.Reset();
        StoreBilling.Clear();
        Scenes.Register();
        foreach ((string key, int value) in prefs)
        {
            PlayerPrefs.SetInt(key, value);
        }
        SceneManager.LoadScene(scene);
        EngineHost.Run(2 * Frame);
    }

    // Level n with the pistol, as after the weapon screen, past its briefing.
    public static void Mission(int level, params (string Key, int Value)[] prefs)
    {
        Load(4, [("LevelId", level), ("CharacterId", 1), ("UnlockPistol", 1), ("WeaponId", 1), .. prefs]);
        Go();
    }

    // Waits out the longest briefing, then presses Go.
    public static void Go()
    {
        EngineHost.Run(9f);
        Click("Go");
    }

    public static void Hit(int times)
    {
        for (int i = 0; i < times; i++)
        {
            Player.Hit();
        }
    }

    // Every target hit, then the two seconds before the level complete panel.
    public static void Win()
    {
        Hit(Hits.totalHits - Hits.currentHits);
        EngineHost.Run(2.1f);
    }

    public static void Click(string name)
    {
        Assert.True(Player.Click(name), "no active button " + name);
        EngineHost.Run(2 * Frame);
    }

    public static void Key(string key)
    {
        EngineHost.PressKey(key);
        EngineHost.Run(2 * Frame);
    }

    public static void Wait(float seconds)
    {
        EngineHost.Run(seconds);
    }

    public static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    public static string Text(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    public static string Sprite(string name)
    {
        Sprite sprite = Find(name).GetComponent<Image>().sprite;
        return sprite ? sprite.name : null;
    }

    // The stars image of a level button on the level screen.
    public static string LevelStars(int level)
    {
        Sprite sprite = Find(level.ToString()).transform.GetChild(1).GetComponent<Image>().sprite;
        return sprite ? sprite.name : null;
    }

    public static int Pref(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    public static int LoadedScene
    {
        get { return SceneManager.GetActiveScene().buildIndex; }
    }
}
