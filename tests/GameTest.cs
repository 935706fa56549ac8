using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program afresh, as the start does, with its own PlayerPrefs file.
public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");

    protected GameTest()
    {
        PlayerPrefs.path = prefs;
        World.Reset();
        Scenes.Register();
    }

    public void Dispose() { File.Delete(prefs); }

    protected static void Load(string scene) { World.Load(scene); World.Step(); }
    protected static void Cmd(params string[] lines) { foreach (string l in lines) Program.Command(l); }
    protected static void Wait(float seconds) { Program.Command("wait " + seconds); }
    protected static string Label(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }
    protected static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }
    protected static bool Shown(string name) { return GameObject.Find(name) != null; }
    protected static PlayerController Ship { get { return UnityEngine.Object.FindObjectOfType<PlayerController>(); } }

    // Opens the game, then chooses the level as the list's click does (it sets level and lives).
    protected static void Play(int level)
    {
        Load("Home");
        CacheGame.SetCurrentLevel(level);
        CacheGame.SetNumberLifePlayer(3);
        Load("Main");
    }

    protected static string Output(Action action)
    {
        TextWriter old = Console.Out;
        var w = new StringWriter();
        Console.SetOut(w);
        try { action(); } finally { Console.SetOut(old); }
        return w.ToString();
    }

    protected static void EnemyBulletAtShip()
    {
        Transform b = PathologicalGames.PoolManager.Pools["Pools"].Spawn("bulletEnemy", Vector3.zero, Quaternion.identity);
        b.localPosition = Ship.transform.position;
        MainScene.Instance.numEnemyBulletShow++;
        World.Step();
    }
}
