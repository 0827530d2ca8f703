// The host's part: registers the game's scene as scene 0, loads it, runs the player loop and
// takes one command per line from standard input. Options are host settings.
using System;
using System.Globalization;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        string prefs = "game.prefs";
        // Options come in flag-value pairs, so i steps by two. A trailing flag with no value fails
        // the loop test and is dropped without a message. Any unrecognised flag ends the run with
        // exit code 2 before the prefs file is chosen or the scene is built.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            string value = args[i + 1];
            switch (args[i])
            {
                case "--prefs": prefs = value; break;
                case "--screen":
                    // The screen option takes WIDTHxHEIGHT: "1080x1920" sets a width of 1080 and a
                    // height of 1920.
                    string[] size = value.Split('x');
                    Screen.width = int.Parse(size[0]);
                    Screen.height = int.Parse(size[1]);
                    break;
                case "--sheet": GameScene.SheetUrl = value; break;
                case "--seed": UnityEngine.Random.InitState(int.Parse(value)); break;
                case "--launched-from": AndroidNotificationManager.LaunchNotificationId = int.Parse(value); break;
                default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
            }
        }
        // The prefs file is chosen before the scene is registered and loaded, so whatever the
        // scene reads or writes while loading goes to this file.
        PlayerPrefs.UseFile(prefs);
        Engine.RegisterScene(0, GameScene.Build);
        Engine.LoadScene(0);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Empty entries are removed, so extra spaces between words do no harm. Blank lines and
            // lines whose first word starts with # are skipped before anything is echoed.
            string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            // The "> " echo makes the output a transcript, with each result printed under the
            // command that caused it.
            Console.WriteLine("> " + line.Trim());
            // The name is everything after the first word, so names with spaces stay whole: "show
            // Main Camera" looks up "Main Camera".
            string name = line.Trim().Substring(words[0].Length).Trim();
            switch (words[0])
            {
                case "tap":
                    if (!Engine.Tap(name)) Console.WriteLine("(nothing named " + name + " takes a tap now)");
                    // The engine is stepped once after every tap, whether or not anything took the
                    // tap.
                    Engine.Step();
                    break;
                case "wait": Engine.Run(Number(words[1])); break;
                case "drag": Engine.Drag(Number(words[1]), Number(words[2])); break;
                case "swipe": Engine.Swipe(Number(words[1])); break;
                case "deliver": ISN_LocalNotificationsController.Deliver(int.Parse(words[1])); Engine.Step(); break;
                case "show":
                    GameObject go = Engine.Find(name);
                    if (go == null) { Console.WriteLine("(no object named " + name + ")"); break; }
                    // Text comes from a TextMesh first, then from a UI Text, and is otherwise
                    // empty; an empty text leaves out the ": text" part of the line.
                    string text = go.GetComponent<TextMesh>() != null ? go.GetComponent<TextMesh>().text
                        : go.GetComponent<UnityEngine.UI.Text>() != null ? go.GetComponent<UnityEngine.UI.Text>().text : "";
                    Console.WriteLine(go.name + (go.activeInHierarchy ? " (active)" : " (inactive)") + (text.Length > 0 ? ": " + text : "")
                        + " at " + go.transform.position);
                    break;
                case "screen":
                    foreach (var t in Engine.Texts()) Console.WriteLine(t.Key + ": " + t.Value);
                    break;
                case "prefs":
                    // Prints one line per key named after "prefs"; with no keys it prints nothing.
                    for (int i = 1; i < words.Length; i++) Console.WriteLine(words[i] + " = " + PlayerPrefs.Describe(words[i]));
                    break;
                // Quit returns 0 at once; reaching the end of input also returns 0.
                case "quit": return 0;
                default: Console.WriteLine("commands: tap NAME, wait SECONDS, drag DX SECONDS, swipe DX, show NAME, screen, prefs KEY..., deliver ID, quit"); break;
            }
        }
        return 0;
    }

    /// <summary>
    /// The invariant culture keeps the dot as the decimal separator, so "0.5" reads as 0.5 whatever
    /// the machine's locale.
    /// </summary>
    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }
}
