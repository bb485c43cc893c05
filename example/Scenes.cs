// The engine's part of the game, as the Unity player and editor would do it: the build's scenes,
// each script's fields filled with blank placeholders, button presses by name and the screen as text.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The scripts of the scene loaded last, in the order they were made.
    /// </summary>
    public static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();

    // What the scripts switch on only when something happens starts off.
    static readonly HashSet<string> startOff = new HashSet<string> { "Menu.panelO", "GameManager.panelPause", "GameRace.panelPause", "GameRace.imageSignal", "GameRace.panelStart", "GameManager.pan6Blink" };

    // The sprite arrays have no length in the scripts. Emoji 6 is the plain tile and 7 the red light.
    static readonly Dictionary<string, int> spriteCounts = new Dictionary<string, int> { ["shapes"] = 5, ["emojies"] = 8, ["animals"] = 6, ["weather"] = 5 };

    // Texts that change every frame, shown only at the end of a wait.
    static readonly HashSet<string> ticking = new HashSet<string> { "timer1", "timer2" };

    static readonly Dictionary<Color, string> colorNames = new Dictionary<Color, string>
    {
        [new Color(1, 0, 0, 1)] = "red", [new Color(0, 1, 0, 1)] = "green", [new Color(0.2f, 0.2f, 1, 1)] = "blue",
        [new Color(0.25f, 0.25f, 0.25f, 1)] = "grey", [new Color(1, 1, 0, 1)] = "yellow", [new Color(1, 0.5f, 1, 1)] = "pink",
        [new Color(0.5f, 0, 1, 1)] = "purple", [new Color(1, 0.75f, 0, 1)] = "orange", [new Color(1, 1, 1, 1)] = "white",
    };

    static readonly Dictionary<string, string> shown = new Dictionary<string, string>();

    public static void Register()
    {
        SceneManager.buildScenes.Clear();
        SceneManager.buildScenes.Add(() => Build(typeof(MainManager), typeof(Menu)));
        SceneManager.buildScenes.Add(() => Build(typeof(GameManager)));
        SceneManager.buildScenes.Add(() => Build(typeof(GameRace)));
    }

    public static void Build(params Type[] types)
    {
        scripts.Clear();
        shown.Clear();
        Console.WriteLine("Scene of " + string.Join(", ", Array.ConvertAll(types, t => t.Name)) + ":");
        foreach (Type type in types)
        {
            MonoBehaviour script = (MonoBehaviour)new GameObject(type.Name).AddComponent(type);
            foreach (FieldInfo field in Fields(script))
            {
                Type element = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
                bool on = !startOff.Contains(type.Name + "." + field.Name);
                if (!field.FieldType.IsArray)
                {
                    field.SetValue(script, Placeholder(element, field.Name, on));
                    continue;
                }
                Array array = (Array)field.GetValue(script) ?? Array.CreateInstance(element, spriteCounts[field.Name]);
                for (int i = 0; i < array.Length; i++) array.SetValue(Placeholder(element, field.Name + "[" + i + "]", on), i);
                field.SetValue(script, array);
            }
            scripts.Add(script);
        }
    }

    // The public fields that the editor fills: objects, texts, images and sprites, alone or in arrays.
    static IEnumerable<FieldInfo> Fields(MonoBehaviour script)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type element = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
            if (element == typeof(GameObject) || element == typeof(Text) || element == typeof(Image) || element == typeof(Sprite)) yield return field;
        }
    }

    static object Placeholder(Type type, string name, bool on)
    {
        if (type == typeof(Sprite)) return new Sprite(name);
        GameObject go = new GameObject(name);
        go.SetActive(on);
        if (type == typeof(Text)) return go.AddComponent<Text>();
        Image image = go.AddComponent<Image>();
        return type == typeof(Image) ? image : go;
    }

    /// <summary>
    /// "NAME [INT]" calls that public method of the current scene's scripts, as a button would,
    /// and one frame runs. Returns what went wrong, or null.
    /// </summary>
    public static string Press(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        foreach (MonoBehaviour script in scripts.ToArray())
        {
            MethodInfo method = script == null ? null : script.GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (method == null) continue;
            object[] args = new object[words.Length - 1];
            for (int i = 1; i < words.Length; i++)
            {
                if (!int.TryParse(words[i], out int value)) return words[0] + " takes whole numbers";
                args[i - 1] = value;
            }
            if (args.Length != method.GetParameters().Length) return words[0] + " takes " + method.GetParameters().Length + " number(s)";
            method.Invoke(script, args);
            PlayerLoop.Frame();
            return null;
        }
        return "No button here calls " + words[0];
    }

    /// <summary>
    /// What the screen shows that changed since the last call, a field a line; with all false the
    /// ticking timers wait for a later call.
    /// </summary>
    public static List<string> Changes(bool all)
    {
        List<string> lines = new List<string>();
        foreach (MonoBehaviour script in scripts)
        {
            if (script == null) continue;
            foreach (FieldInfo field in Fields(script))
            {
                object value = field.GetValue(script);
                if (value is Sprite[] || (!all && ticking.Contains(field.Name))) continue;
                List<string> parts = new List<string>();
                if (value is Array array) foreach (object item in array) parts.Add(Show(item));
                else parts.Add(Show(value));
                string text = string.Join(" | ", parts);
                if (shown.TryGetValue(field.Name, out string old) && old == text) continue;
                shown[field.Name] = text;
                lines.Add(field.Name + ": " + text);
            }
        }
        return lines;
    }

    static string Show(object item)
    {
        switch (item)
        {
            case Text t:
                string color = t.color.Equals(new Color(1, 1, 1, 1)) ? "" : " " + Name(t.color);
                return "\"" + t.text.Replace("\n", " ") + "\"" + color;
            case Image i:
                return Name(i.color) + (i.sprite == null ? "" : " " + i.sprite.name);
            default:
                GameObject go = (GameObject)item;
                return (go.activeSelf ? "on " : "off ") + Show(go.GetComponent<Image>());
        }
    }

    static string Name(Color c)
    {
        return colorNames.TryGetValue(c, out string name) ? name : "rgba(" + c.r + ", " + c.g + ", " + c.b + ", " + c.a + ")";
    }
}
