// Starts the game as the Unity player would: scene 0 first, then a typed button press or wait a line,
// each followed by what changed on the screen.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Register();
SceneManager.LoadScene(0);
PlayerLoop.Frame();
Console.WriteLine(string.Join("\n", Scenes.Changes(true)));
string line;
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    if (words[0] == "wait")
    {
        if (words.Length != 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            Console.WriteLine("wait takes seconds, such as wait 1.5");
            continue;
        }
        int frames = 0;
        // Objects and texts that change during the wait are shown at the moment they change.
        PlayerLoop.Run(seconds, () =>
        {
            frames++;
            foreach (string change in Scenes.Changes(false)) Console.WriteLine("  @" + (frames * PlayerLoop.FrameTime).ToString("0.00") + "s " + change);
        });
    }
    else
    {
        string error = Scenes.Press(line);
        if (error != null) Console.WriteLine(error);
    }
    foreach (string change in Scenes.Changes(true)) Console.WriteLine(change);
}
