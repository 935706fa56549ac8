using System;
using System.IO;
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
    }

    public void Dispose() { File.Delete(prefs); }

    protected static string Home() { return Output(() => { World.Load(Scenes.Home); World.Step(); }); }
    protected static string Cmd(string line) { return Output(() => Program.Command(line)); }
    protected static bool Shown(string name) { return GameObject.Find(name) != null; }

    // What the game printed; the engine logs an exception in a script instead of throwing it, so none may be there.
    protected static string Output(Action action)
    {
        TextWriter old = Console.Out;
        var w = new StringWriter();
        Console.SetOut(w);
        try { action(); } finally { Console.SetOut(old); }
        Assert.DoesNotContain("Exception", w.ToString());
        return w.ToString();
    }
}
