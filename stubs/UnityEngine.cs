// Stand-in for the Unity engine, which can't run here: only the members that the game's scripts
// call, and the least that lets a host (example/Program.cs) drive them as the Unity player does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time)
        {
            // Due times count on a fixed 0.1 s clock that ignores Time.timeScale. Unity's Invoke
            // runs on scaled time, so there its calls stall while the time scale is 0.
            Player.Schedule(this, methodName, time);
        }
    }

    /// <summary>
    /// The frame loop. Adding a behaviour calls its Awake; a frame moves the clock on by one step,
    /// calls Start once before the first Update, every Update, then the Invoke calls that are due.
    /// </summary>
    public static class Player
    {
        public const double step = 0.1;
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<(MonoBehaviour target, string method, double due)> timers = new List<(MonoBehaviour, string, double)>();
        static double clock;

        internal static void Add(MonoBehaviour behaviour)
        {
            behaviours.Add(behaviour);
            Call(behaviour, "Awake");
        }

        internal static void Schedule(MonoBehaviour target, string method, double delay)
        {
            timers.Add((target, method, clock + delay));
        }

        public static void Frame()
        {
            clock += step;
            foreach (MonoBehaviour behaviour in behaviours.Where(b => started.Add(b)).ToList())
            {
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.ToList())
            {
                Call(behaviour, "Update");
            }
            foreach (var timer in timers.Where(t => t.due <= clock + 1e-6).ToList())
            {
                timers.Remove(timer);
                Call(timer.target, timer.method);
            }
            Input.keysDown.Clear();
        }

        /// <summary>Destroys the scene's behaviours and their pending Invoke calls.</summary>
        public static void Unload()
        {
            behaviours.Clear();
            started.Clear();
            timers.Clear();
        }

        static void Call(MonoBehaviour target, string method)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
        }
    }

    public class GameObject
    {
        public string name;
        public Transform transform = new Transform();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            if (component is MonoBehaviour behaviour)
            {
                Player.Add(behaviour);
            }
            return component;
        }
    }

    public class Transform
    {
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Mathf
    {
        public static int Max(int a, int b)
        {
            return a > b ? a : b;
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    /// <summary>Saved values, held in memory for as long as the program runs.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        /// <summary>
        /// Does nothing, as the values live only in memory; Unity's Save writes them to disk.
        /// </summary>
        public static void Save()
        {
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    /// <summary>LoadLevel only records the level asked for; the host loads it after the frame.</summary>
    public static class Application
    {
        public static int loadedLevel;
        public static int levelToLoad = -1;
        public static string levelNameToLoad;
        public static bool quitting;

        public static void LoadLevel(int index)
        {
            levelToLoad = index;
            levelNameToLoad = null;
        }

        public static void LoadLevel(string name)
        {
            levelToLoad = -1;
            levelNameToLoad = name;
        }

        /// <summary>
        /// Prints the URL where Unity would open it.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("Application.OpenURL: " + url);
        }

        /// <summary>
        /// Only prints and raises the flag the host checks; Unity's Quit closes the running player.
        /// </summary>
        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            quitting = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("Debug.Log: " + message);
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        /// <summary>The keys pressed down for the next frame, set by the host.</summary>
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }
    }

    public class AudioSource : Component
    {
        /// <summary>
        /// Prints the object's name where Unity would play the source's clip.
        /// </summary>
        public void Play()
        {
            Console.WriteLine("AudioSource.Play: " + gameObject.name);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
