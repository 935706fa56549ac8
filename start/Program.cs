// The start: does Unity's part. It registers the scene builders, loads Home, runs the frame loop and turns
// typed commands into the clicks, drags and keys a player gives.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
    const string Help = "commands: click NAME | key Escape | drag X Y | wait SECONDS | show | quit";

    public static void Main()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        World.Load("Home");
        World.Step();
        Console.WriteLine("Space Shooter: the Home scene is open. " + Help);
        string line;
        while ((line = Console.ReadLine()) != null && Command(line.Trim())) { }
    }

    // One typed command; false when it is quit.
    public static bool Command(string line)
    {
        string[] words = line.Split(' ');
        string rest = line.Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "click":
                GameObject target = GameObject.Find(rest);
                BoxCollider box = target == null ? null : target.GetComponent<BoxCollider>();
                if (target == null) Console.WriteLine("no object named " + rest);
                else if (box != null && !box.enabled) Console.WriteLine(rest + " cannot be clicked now");
                else target.SendMessage("OnClick");
                Frames(2);
                break;
            case "key":
                Input.held.Add((KeyCode)Enum.Parse(typeof(KeyCode), rest));
                World.Step();
                Input.held.Clear();
                Frames(1);
                break;
            case "drag":
                Drag(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
                Frames(1);
                break;
            case "wait":
                Frames((int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / World.frameTime));
                break;
            case "show":
                Console.Write(Show());
                break;
            case "quit":
                return false;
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

    // Touch the ship, drag it to the world point, let go.
    static void Drag(float x, float y)
    {
        PlayerController ship = UnityEngine.Object.FindObjectOfType<PlayerController>();
        ReloadPlayer reload = UnityEngine.Object.FindObjectOfType<ReloadPlayer>();
        if (ship == null) { Console.WriteLine("no ship to drag"); return; }
        Camera cam = reload.tk2dCameraMain.GetComponent<Camera>();
        Input.mousePosition = cam.WorldToScreenPoint(ship.transform.position);
        reload.gameObject.SendMessage("OnMouseDown");
        Input.mousePosition = cam.WorldToScreenPoint(new Vector3(x, y, 0));
        reload.gameObject.SendMessage("OnMouseDrag");
        reload.gameObject.SendMessage("OnMouseUp");
    }

    static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }

    public static string Show()
    {
        var s = new StringBuilder();
        AudioSource music = TCore.SoundManager.Instance.musicSource;
        s.AppendLine("scene " + Application.loadedLevelName + " | music " + (music.isPlaying ? music.clip.name : "off"));
        var labels = UnityEngine.Object.FindObjectsOfType<UILabel>().Where(l => l.name != "lNumLevel" || Application.loadedLevelName != "SelectLevel");
        s.AppendLine("labels: " + string.Join(" | ", labels.Select(l => l.name + " = " + l.text)));
        s.AppendLine("popups: " + string.Join(" ", UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name.StartsWith("popup")).Select(t => t.name)));
        foreach (UISprite icon in UnityEngine.Object.FindObjectsOfType<UISprite>().Where(i => i.name.EndsWith("Icon")))
            s.AppendLine(icon.name + " " + icon.spriteName);
        LevelItemObj[] levels = UnityEngine.Object.FindObjectsOfType<LevelItemObj>();
        if (levels.Length > 0)
        {
            LevelItemObj[] locked = levels.Where(l => !l.GetComponent<BoxCollider>().enabled).ToArray();
            s.AppendLine("levels " + levels.Length + ", open " + (levels.Length - locked.Length) + ", locked " + locked.Length
                + (locked.Length > 0 ? " (" + locked[0].name + ": " + locked[0].transform.GetChild(0).GetComponent<UISprite>().spriteName + ")" : "")
                + " | scroll bar " + UnityEngine.Object.FindObjectOfType<UIScrollBar>().value);
        }
        MainScene main = MainScene.Instance;
        if (main != null)
        {
            PlayerController ship = UnityEngine.Object.FindObjectOfType<PlayerController>();
            s.AppendLine("level " + CacheGame.GetCurrentLevel() + " | score " + main.numScore + " | time " + main.timePlay + " s | paused " + (Time.timeScale == 0)
                + " | enemies " + Count("enemy") + " | bosses " + Count("boss") + " | enemy bullets " + Count("bulletEnemy") + " | items " + Count("itemEnemy")
                + " | ship " + (ship == null ? "none" : ship.transform.position + (ship.shieldStart.activeSelf ? " shield" : "")));
        }
        s.AppendLine("stored: " + string.Join(" ", PlayerPrefs.All.Select(p => p.Key + "=" + p.Value)));
        return s.ToString();
    }
}
