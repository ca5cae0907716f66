// Stand-in for the Unity engine: time, input, saved prefs, scenes and the player loop, with only
// the members that the game's scripts and the host call. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static float GetFloat(string key, float defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void SetFloat(string key, float value) => prefs[key] = value;
    }

    public static class Application
    {
        public static int loadedLevel => PlayerLoop.sceneIndex;

        // A load takes effect at the end of the current frame.
        public static void LoadLevel(int index) => PlayerLoop.pending = index;

        public static void LoadLevel(string name)
        {
            int index = PlayerLoop.scenes.FindIndex(s => s.name == name);
            if (index < 0)
                Debug.Log($"Scene '{name}' couldn't be loaded because it has not been added to the build settings");
            else
                PlayerLoop.pending = index;
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Environment.Exit(0);
        }

        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        // Set by the host: the key that is down for the next frame.
        public static KeyCode? down;

        public static bool GetKeyDown(KeyCode key) => down == key;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // No animation runs here.
    public class Animator : Component
    {
        public void SetInteger(string name, int value) { }
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    // Scenes in build order and the frames that run them, as Unity's player does.
    public static class PlayerLoop
    {
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static double clock;
        internal static int pending = -1;
        static bool loading;
        internal static int sceneIndex = -1;
        public static List<GameObject> objects = new List<GameObject>();

        public static string sceneName => scenes[sceneIndex].name;

        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        // Drops every object of the scene with its pending Invokes, builds the new one, then
        // wakes its active objects.
        public static void Load(int index)
        {
            objects = new List<GameObject>();
            invokes.Clear();
            pending = -1;
            sceneIndex = index;
            loading = true;
            scenes[index].build();
            loading = false;
            foreach (var o in objects.ToArray())
                if (o.transform.parent == null)
                    Awake(o);
        }

        internal static void Awake(GameObject o)
        {
            if (loading || !o.activeInHierarchy)
                return;
            foreach (var b in o.components.OfType<MonoBehaviour>().ToArray())
                if (!b.awoken)
                {
                    b.awoken = true;
                    b.Call("Awake");
                }
            foreach (var child in o.transform.children.ToArray())
                Awake(child.gameObject);
        }

        // Start where due, Update, then due Invokes; all in scaled time.
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            var live = objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (var b in live)
                if (b.gameObject.activeInHierarchy && !b.started)
                {
                    b.started = true;
                    b.Call("Start");
                }
            foreach (var b in live)
                if (b.gameObject.activeInHierarchy && b.started)
                    b.Call("Update");
            foreach (var i in invokes.Where(i => i.due <= clock).ToArray())
            {
                invokes.Remove(i);
                i.target.Call(i.method);
            }
            Input.down = null;
            if (pending >= 0)
                Load(pending);
        }

        // A script's exception prints as in Unity's console, and the loop goes on.
        public static void Try(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.Log(e.GetType().Name + ": " + e.Message);
            }
        }
    }
}
