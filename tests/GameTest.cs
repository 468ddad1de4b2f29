using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh: a new run of the example with empty PlayerPrefs, the game's
// statics as a new process has them, and a seeded Random.
public abstract class GameTest
{
    protected GameTest()
    {
        LevelManager.CurruntLevel = 1;
        AutoMove.endless = -1;
        AutoMove.health = 1;
        AutoMove.CopCalc = 0;
        MapManager.index = 0;
        MapManager.allow = false;
        ShareApp.fast = false;
        ChangeButtonSprite.no = 0;
        ChangeLevel.no = 1;
        Escape.no = 0;
        Quit.no = 0;
        SettingScript.no = 0;
        CarManager.current_car = 0;
        ScoreManager.level = 0;
        GameState.Init();
        UnityEngine.Random.InitState(7);
        Program.Start(null);
    }

    protected static string Do(params string[] commands)
    {
        string shown = null;
        foreach (string c in commands) shown = Program.Do(c);
        return shown;
    }

    protected static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
    protected static bool Shown(string canvas) { return Get<Canvas>(canvas).enabled; }
    protected static AutoMove Cat { get { return UnityEngine.Object.FindObjectOfType<AutoMove>(); } }

    // Makes the level reachable and plays it from Home, past the intro.
    protected static void Play(int level)
    {
        PlayerPrefs.SetInt("Level0", level - 1);
        Do("click PlayButton", "click EasyButton", "click LevelButton" + level, "click CloseButton");
    }

    // Brings a copy of a prefab in at a point near the cat, turned by the given angle.
    protected static GameObject Spawn(GameObject prefab, float x, float y, float angle = 0)
    {
        GameObject g = UnityEngine.Object.Instantiate(prefab);
        g.transform.position = Cat.transform.position + new Vector3(x, y, 0);
        g.transform.rotation = Quaternion.Euler(0, 0, angle);
        return g;
    }

    protected static string Printed(Action act)
    {
        TextWriter old = Console.Out;
        StringWriter w = new StringWriter();
        Console.SetOut(w);
        try { act(); }
        finally { Console.SetOut(old); }
        return w.ToString();
    }
}
