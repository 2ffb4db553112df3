// Stand-in for Unity's player loop, SceneManager, Time, Input, PlayerPrefs, Application and Debug:
// a frame loop that the host drives, and only the members that the game's scripts and the host call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// The loaded scene's objects and the frame loop: Awake, Start, Update, playing sounds, pending
    /// invokes, then destroyed objects and a requested scene load.
    /// </summary>
    internal static class Engine
    {
        internal class Pending
        {
            public MonoBehaviour script;
            public string method;
            public float time;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        /// <summary>
        /// Builds the named scene's objects; the host sets it.
        /// </summary>
        internal static Action<string> build;
        internal static string sceneToLoad;

        internal static void Frame(float seconds)
        {
            Time.frame = seconds;
            // Objects shown by an Awake or Start wake and start in the same frame, before Update.
            bool woke = true;
            while (woke)
            {
                woke = false;
                foreach (MonoBehaviour script in Scripts().Where(s => !s.awoken && Live(s)))
                {
                    script.awoken = woke = true;
                    script.Call("Awake");
                }
                foreach (MonoBehaviour script in Scripts().Where(s => s.awoken && !s.started && s.enabled && Live(s)))
                {
                    script.started = woke = true;
                    script.Call("Start");
                }
            }
            foreach (MonoBehaviour script in Scripts())
            {
                if (script.started && Live(script) && script.enabled)
                {
                    script.Call("Update");
                }
            }
            foreach (AudioSource audio in objects.SelectMany(o => o.components.OfType<AudioSource>()).Where(a => a.isPlaying))
            {
                audio.time += seconds;
            }
            foreach (Pending pending in invokes.ToList())
            {
                pending.time -= Time.deltaTime;
                if (pending.time <= 0)
                {
                    invokes.Remove(pending);
                    if (!pending.script.gameObject.destroyed)
                    {
                        pending.script.Call(pending.method);
                    }
                }
            }
            if (sceneToLoad != null)
            {
                objects.ForEach(o => o.destroyed |= !o.kept);
            }
            objects.RemoveAll(o => o.destroyed);
            invokes.RemoveAll(p => p.script.gameObject.destroyed);
            if (sceneToLoad != null)
            {
                string scene = sceneToLoad;
                sceneToLoad = null;
                build(scene);
            }
        }

        static List<MonoBehaviour> Scripts()
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool Live(MonoBehaviour script)
        {
            return script.gameObject.activeSelf && !script.gameObject.destroyed;
        }

        /// <summary>
        /// A new game: no objects, no saved values, full volume and time.
        /// </summary>
        internal static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            PlayerPrefs.values.Clear();
            Time.timeScale = 1;
            AudioListener.volume = 1;
            Input.touches = new Touch[0];
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        internal static float frame;

        /// <summary>
        /// The frame's time scaled by timeScale, so 0 stops timers and invokes.
        /// </summary>
        public static float deltaTime
        {
            get { return frame * timeScale; }
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public enum KeyCode { Escape }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        /// <summary>
        /// The key pressed in this frame, if any; the host sets it.
        /// </summary>
        internal static KeyCode? pressed;

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed == key;
        }
    }

    /// <summary>
    /// Saved whole numbers by key, kept for as long as the game runs.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void OpenURL(string url)
        {
            Debug.Log("Open URL: " + url);
        }

        public static void Quit()
        {
            Debug.Log("The game quits.");
            if (quitting != null)
            {
                quitting();
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene changes after the current frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.sceneToLoad = sceneName;
        }
    }
}
