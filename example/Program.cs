/*
 * Sets up the engine host, then drives the game from text commands read one per line from standard
 * input. Register must run before LoadScene(0) so that the main menu's builder exists, and the
 * first Run gives that scene a frame. Each command either calls a Player action, which reports
 * through done whether it found its target, or steers the host with keys, axes and waiting, or
 * prints the active objects or the saved prefs. The loop ends at end of input or once
 * Application.quitting fires.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The start: plays the engine's part, loads the main menu and runs frames as commands come, one a
// line on standard input.
Scenes.Register();
Application.identifier = "org.example.westernshooter";
Application.companyName = "Example Games";
bool quit = false;
// Application.Quit raises quitting, so the loop stops before it reads the next line.
Application.quitting += () => quit = true;
SceneManager.LoadScene(0);
EngineHost.Run(EngineHost.FrameLength);

string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    // A count of two keeps everything after the command word as one argument: "axis Mouse X 0.5"
    // gives "axis" and "Mouse X 0.5".
    string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    string argument = words.Length > 1 ? words[1] : "";
    // Only click, score, fire and hurt can clear done.
    bool done = true;
    switch (words.Length > 0 ? words[0] : "")
    {
        case "click":
            // Two frames: the press, then the first frame of a scene that it loads.
            done = Player.Click(argument);
            EngineHost.Run(2 * EngineHost.FrameLength);
            break;
        case "key":
            EngineHost.PressKey(argument);
            EngineHost.Run(2 * EngineHost.FrameLength);
            break;
        case "wait":
            // The invariant culture reads "0.5" the same under any locale.
            EngineHost.Run(float.Parse(argument, CultureInfo.InvariantCulture));
            break;
        case "axis":
            // The last space separates the axis name from its value, so a name may contain spaces:
            // "Mouse X 0.5" gives "Mouse X" and 0.5.
            int split = argument.LastIndexOf(' ');
            EngineHost.SetAxis(argument.Substring(0, split), float.Parse(argument.Substring(split + 1), CultureInfo.InvariantCulture));
            break;
        case "hit":
            Player.Hit();
            break;
        case "score":
            done = Player.Score(int.Parse(argument));
            break;
        case "fire":
            done = Player.Fire();
            break;
        case "hurt":
            done = Player.Hurt();
            break;
        case "show":
            Console.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex);
            foreach (GameObject gameObject in EngineHost.Objects)
            {
                if (gameObject.activeInHierarchy)
                {
                    Text text = gameObject.GetComponent<Text>();
                    Image image = gameObject.GetComponent<Image>();
                    Console.WriteLine("  " + gameObject.name + (text ? " \"" + text.text + "\"" : "") + (image && image.sprite ? " [" + image.sprite.name + "]" : ""));
                }
            }
            break;
        case "prefs":
            foreach (var pref in EngineHost.Prefs)
            {
                Console.WriteLine("  " + pref.Key + " = " + pref.Value);
            }
            break;
        default:
            Console.WriteLine("commands: click NAME, key K, wait SECONDS, axis NAME VALUE, hit, score N, fire, hurt, show, prefs");
            break;
    }
    if (!done)
    {
        Console.WriteLine("nothing to act on: " + line);
    }
}
