// Plays the Unity player's part: loads the scenes as they would be authored, runs the frames and
// passes on clicks and keys, one command a line on standard input, then prints what changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    // The build settings. Scene 0 is the splash scene, never loaded here.
    public static readonly string[] Levels =
    {
        "splash", "main menui", "myScene", "scene2", "mission 1", "mission 2", "mission 3", "mission 4",
        "mission 5", "mission 6", "mission 7", "mission 8", "mission 9", "mission 10", "mission 11", "mission 12"
    };
    /// <summary>
    /// Names of GUIManager's GameObject fields whose objects start active when a scene loads; every
    /// other such object starts hidden.
    /// </summary>
    static readonly string[] shownAtStart =
    {
        "SurvivalLocked", "buyModern", "buyDelta", "buyVictor", "buyTAR", "map1", "map1Name", "nextBTN", "MissionBtn", "SurvivalBtn"
    };

    public static void Main()
    {
        LoadLevel(1);
        // The snapshot is taken before the first frame so that what Start changes gets printed.
        Dictionary<string, string> before = Snapshot();
        Frame();
        Print(before);
        string line;
        // Stops at end of input or once Application.Quit has raised the quitting flag.
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            before = Snapshot();
            Command(line);
            Print(before);
        }
    }

    /// <summary>Loads a scene: its objects, with GUIManager's fields joined as the scene would join them.</summary>
    public static void LoadLevel(int index)
    {
        // Drops the old scene's behaviours and pending Invoke calls first, so none of them runs in
        // the new scene's frames.
        Player.Unload();
        Application.loadedLevel = index;
        // Clearing both requests keeps Frame's loop from loading this level again.
        Application.levelToLoad = -1;
        Application.levelNameToLoad = null;
        // AddComponent has already run Awake, so the state is set between Awake and the next
        // frame's Start: MENU for the menu scene, GAME for every other.
        new GameObject("GameManager").AddComponent<GameManager>().mainstate = index == 1 ? GameManager.MainStates.MENU : GameManager.MainStates.GAME;
        new GameObject("LevelManager").AddComponent<LevelManager>();
        new GameObject("SoundManager").AddComponent<SoundManager>().buttonClick = new GameObject("buttonClick").AddComponent<AudioSource>();
        new GameObject("AdsManager").AddComponent<AdsManager>();
        new GameObject("energymenager").AddComponent<energymenager>();
        new GameObject("GunHanddle").AddComponent<GunHanddle>();
        GUIManager gui = new GameObject("GUIManager").AddComponent<GUIManager>();
        // GUIManager's Awake has already run, so these fields are filled only in time for Start.
        foreach (FieldInfo field in typeof(GUIManager).GetFields())
        {
            if (field.FieldType == typeof(GameObject))
            {
                GameObject obj = new GameObject(field.Name);
                obj.SetActive(shownAtStart.Contains(field.Name));
                field.SetValue(gui, obj);
            }
            else if (field.FieldType == typeof(Text))
            {
                field.SetValue(gui, new GameObject(field.Name).AddComponent<Text>());
            }
        }
        gui.Locked = Enumerable.Range(1, 12).Select(i => new GameObject("Locked" + i)).ToArray();
        Console.WriteLine("level " + index + " (" + Levels[index] + ") loaded");
    }

    /// <summary>Runs one command, then a frame, then loads the level that was asked for.</summary>
    public static void Command(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        MethodInfo click = typeof(GUIManager).GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        if (click != null)
        {
            // A one-parameter method receives the rest of the line, or an empty string; other
            // methods get no arguments.
            click.Invoke(GUIManager.Instance, click.GetParameters().Length == 1 ? new object[] { words.Length > 1 ? words[1] : "" } : null);
            Frame();
        }
        else if (words[0] == "escape")
        {
            // GetKeyDown sees the key during this frame only, because Player.Frame clears it at
            // the end.
            Input.keysDown.Add(KeyCode.Escape);
            Frame();
        }
        else if (words[0] == "wait" && words.Length > 1 && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
        {
            // One 0.1 s frame per step: "wait 0.6" gives 6 frames and "wait 0.05" one. The 1e-6
            // margin keeps rounding in the summed steps from adding a frame.
            for (double t = 0; t < seconds - 1e-6; t += Player.step)
            {
                Frame();
            }
        }
        else if (words[0] == "set" && words.Length > 1 && words[1].Split(' ', '.') is string[] set && set.Length == 3
            && typeof(GUIManager).Assembly.GetType(set[0])?.GetProperty("Instance")?.GetValue(null) is object target
            && target.GetType().GetField(set[1]) is FieldInfo field && int.TryParse(set[2], out int number))
        {
            field.SetValue(target, number);
            Frame();
        }
        else if (words[0] == "pref" && words.Length > 1 && words[1].Split(' ') is string[] pref && pref.Length == 2 && int.TryParse(pref[1], out int saved))
        {
            PlayerPrefs.SetInt(pref[0], saved);
            Frame();
        }
        else
        {
            Console.WriteLine("not known: " + line);
        }
    }

    /// <summary>
    /// After the frame, loads each level asked for and gives the new scene its first frame,
    /// repeating while that frame asks for another.
    /// </summary>
    public static void Frame()
    {
        Player.Frame();
        while (Application.levelToLoad >= 0 || Application.levelNameToLoad != null)
        {
            int index = Application.levelNameToLoad == null ? Application.levelToLoad : Array.IndexOf(Levels, Application.levelNameToLoad);
            if (index < 0)
            {
                Console.WriteLine("no scene \"" + Application.levelNameToLoad + "\" in the build settings");
                // LoadLevel(string) already set levelToLoad to -1, so clearing the name ends the
                // request and the current scene stays.
                Application.levelNameToLoad = null;
                return;
            }
            LoadLevel(index);
            Player.Frame();
        }
    }

    /// <summary>
    /// Keys each GameObject of GUIManager's fields by object name, each Text by field name, plus
    /// "state".
    /// </summary>
    static Dictionary<string, string> Snapshot()
    {
        Dictionary<string, string> snapshot = new Dictionary<string, string>();
        GUIManager gui = GUIManager.Instance;
        foreach (FieldInfo field in typeof(GUIManager).GetFields())
        {
            object value = field.GetValue(gui);
            // A single GameObject becomes a one-element array. A field of another type gives a
            // null element, which is skipped.
            foreach (GameObject obj in value as GameObject[] ?? new[] { value as GameObject })
            {
                if (obj != null)
                {
                    Vector3 scale = obj.transform.localScale;
                    snapshot[obj.name] = (obj.activeSelf ? "shown" : "hidden") + (scale.x == 1 ? "" : ", scale " + scale.x);
                }
            }
            if (value is Text label)
            {
                snapshot[field.Name] = "\"" + label.text + "\"";
            }
        }
        snapshot["state"] = GameManager.Instance.mainstate.ToString();
        return snapshot;
    }

    static void Print(Dictionary<string, string> before)
    {
        // After a scene load the new objects carry the same names, so they are compared with the
        // old scene's objects.
        foreach (KeyValuePair<string, string> entry in Snapshot().Where(e => before[e.Key] != e.Value))
        {
            Console.WriteLine("  " + entry.Key + ": " + entry.Value);
        }
    }
}
