// Stand-in for the Unity engine (not Unity's code): scene loading, saved preferences and the
// application, with just the members that the scripts in src/ call.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The build's scenes by build index; the start registers a builder for each.
        /// </summary>
        public static readonly List<Action> buildScenes = new List<Action>();

        public static void LoadScene(int sceneBuildIndex)
        {
            PlayerLoop.LoadScene();
            buildScenes[sceneBuildIndex]();
        }
    }
}

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// The file that keeps the preferences between runs, one "key=value" a line.
        /// </summary>
        public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "ReactionGame", "playerprefs.txt");

        public static int GetInt(string key)
        {
            return Read().TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> prefs = Read();
            prefs[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> p in prefs) lines.Add(p.Key + "=" + p.Value);
            File.WriteAllLines(path, lines);
        }

        static Dictionary<string, int> Read()
        {
            Dictionary<string, int> prefs = new Dictionary<string, int>();
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    int eq = line.LastIndexOf('=');
                    if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int value)) prefs[line.Substring(0, eq)] = value;
                }
            }
            return prefs;
        }
    }

    public static class Application
    {
        /// <summary>
        /// Set by Quit; the start ends its run when it sees it.
        /// </summary>
        public static bool quitRequested;

        public static void Quit() => quitRequested = true;

        // There is no browser here, so the address is printed.
        public static void OpenURL(string url) => Console.WriteLine("Open in the browser: " + url);
    }
}
