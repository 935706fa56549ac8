// Stand-in for the Unity engine (UnityEngine): time, input, screen and camera, colliders, PlayerPrefs,
// Resources, Application, Debug, sprites and audio. Not Unity: a plain replacement with only what the
// game's scripts and the start use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, time;
        public static float timeScale = 1f;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
    }

    public static class Screen
    {
        public static int width = 640, height = 960;
    }

    // One orthographic mapping between world units and screen pixels, centred on the camera.
    public class Camera : Behaviour
    {
        public float orthographicSize = 4.8f;
        float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x + HalfWidth) / (2 * HalfWidth) * Screen.width, (p.y - c.y + orthographicSize) / (2 * orthographicSize) * Screen.height, p.z - c.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + p.x / Screen.width * 2 * HalfWidth - HalfWidth, c.y + p.y / Screen.height * 2 * orthographicSize - orthographicSize, c.z + p.z);
        }
    }

    // A 2D trigger box of the given size (scaled with its transform), centred on its object.
    public class Collider2D : Behaviour
    {
        public Vector3 size = Vector3.one;
    }

    public class BoxCollider : Behaviour { }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class TextAsset : Object
    {
        public string text;
    }

    // Stored in a plain key=value file, so that progress lasts from one run to the next.
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, int> values;

        public static string path
        {
            get { return file ?? (file = Path.Combine(AppContext.BaseDirectory, "player.prefs")); }
            set { file = value; values = null; }
        }

        public static IDictionary<string, int> All
        {
            get { return values ?? (values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(a => a[0], a => int.Parse(a[1])) : new Dictionary<string, int>()); }
        }

        public static int GetInt(string key) { return All.TryGetValue(key, out int v) ? v : 0; }
        public static bool HasKey(string key) { return All.ContainsKey(key); }

        public static void SetInt(string key, int value)
        {
            All[key] = value;
            File.WriteAllLines(path, All.Select(p => p.Key + "=" + p.Value));
        }
    }

    // Text assets from a Resources folder next to the program; this build ships none.
    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            string f = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(f) ? new TextAsset { name = path, text = File.ReadAllText(f) } : null;
        }
    }

    public static class Application
    {
        // No scene is in this build: the start builds Home itself.
        public static void LoadLevel(string name) { Debug.Log("Scene '" + name + "' is not in the build; nothing is loaded."); }
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class AudioClip : Object { }

    // The sound device: it sounds nothing; without a clip, as in Unity, nothing plays.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, isPlaying;
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { }
    }
}
