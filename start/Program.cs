// The start: does Unity's part. It builds the Home scene, runs the frame loop and turns typed commands
// into the clicks and keys a player gives.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
    const string Help = "commands: click NAME | key Escape | wait SECONDS | show | quit";

    public static void Main()
    {
        // Numbers are parsed and printed the same way whatever the machine's locale.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        World.Load(Scenes.Home);
        World.Step();
        Console.WriteLine("Space Shooter: the Home scene is open. " + Help);
        string line;
        // The loop runs until input ends or the command is quit.
        while ((line = Console.ReadLine()) != null && Command(line.Trim())) { }
    }

    // One typed command; false when it is quit.
    public static bool Command(string line)
    {
        string[] words = line.Split(' ');
        // rest is everything after the first word, so names with spaces work: "click UI Root"
        // finds UI Root.
        string rest = line.Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "click":
                GameObject target = GameObject.Find(rest);
                if (target == null) Console.WriteLine("no object named " + rest);
                else target.SendMessage("OnClick");
                // Two frames let what the click started run before the next command.
                Frames(2);
                break;
            case "key":
                // The key is held for exactly one frame, so GetKey sees it once. An unknown key
                // name makes Enum.Parse throw.
                Input.held.Add((KeyCode)Enum.Parse(typeof(KeyCode), rest));
                World.Step();
                Input.held.Clear();
                Frames(1);
                break;
            case "wait":
                // Seconds become whole frames: 0.5 at a frame time of 0.02 steps 25 frames.
                Frames((int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / World.frameTime));
                break;
            case "show":
                Console.Write(Show());
                break;
            case "quit":
                return false;
            // An empty line does nothing and prints no help.
            case "":
                break;
            default:
                Console.WriteLine(Help);
                break;
        }
        return true;
    }

    static void Frames(int n)
    {
        for (int i = 0; i < n; i++) World.Step();
    }

    public static string Show()
    {
        var s = new StringBuilder();
        AudioSource music = TCore.SoundManager.Instance.musicSource;
        s.AppendLine("music " + (music.isPlaying ? music.clip.name : "off"));
        // Popups are found by the "popup" name prefix.
        s.AppendLine("popups: " + string.Join(" ", UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name.StartsWith("popup")).Select(t => t.name)));
        foreach (UISprite icon in UnityEngine.Object.FindObjectsOfType<UISprite>())
            s.AppendLine(icon.name + " " + icon.spriteName);
        s.AppendLine("stored: " + string.Join(" ", PlayerPrefs.All.Select(p => p.Key + "=" + p.Value)));
        return s.ToString();
    }
}
