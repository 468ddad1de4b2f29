// The start: does the engine's part for the game's scripts. It loads Home, then reads a player's
// commands, one a line, and prints what the screen shows after each.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static bool touching;

    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "playerprefs.txt");
        // A second argument seeds Random, so that a session plays the same each time.
        if (args.Length > 1) UnityEngine.Random.InitState(int.Parse(args[1]));
        Console.WriteLine(Show());
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
            if (line.Trim() != "") Console.WriteLine(Do(line));
    }

    // PlayerPrefs are kept in prefsFile (in memory when it is null).
    public static void Start(string prefsFile)
    {
        Host.Reset(prefsFile);
        touching = false;
        Application.identifier = "com.catcar.dogchase";
        Application.dataPath = Path.Combine(AppContext.BaseDirectory, "Data");
        Directory.CreateDirectory(Path.Combine(Application.dataPath, "Resources"));
        Scenes.Register();
        Host.LoadScene("Home");
        Host.Frame();
    }

    public static string Do(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        int loads = Host.loads;
        switch (words[0])
        {
            case "click":
                Button button = GameObject.Find(arg)?.GetComponent<Button>();
                if (button == null) return "no button " + arg;
                button.onClick.Invoke();
                Host.Frame();
                break;
            case "key":
                if (!Enum.TryParse(arg, out KeyCode key)) return "no key " + arg;
                Input.SetKey(key, true);
                Host.Frame();
                Input.SetKey(key, false);
                break;
            case "touch":
                string[] xy = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (xy.Length != 2 || !float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
                    || !float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y)) return "touch needs X Y";
                Input.SetTouch(new Vector3(x, y, 0), true);
                if (!touching && Scenes.wheel != null) Scenes.wheel.Inject();
                touching = true;
                Host.Frame();
                break;
            case "release":
                Input.SetTouch(Input.mousePosition, false);
                touching = false;
                break;
            case "wait":
                if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) return "wait needs SECONDS";
                for (int i = 0; i < Math.Round(seconds / 0.02f) && !Host.quit; i++) Host.Frame();
                break;
            default:
                return "unknown command " + words[0];
        }
        // A new scene shows its first frame before the player can act on it.
        if (Host.loads != loads) Host.Frame();
        return Show();
    }

    public static string Show()
    {
        string canvases = string.Join(", ", UnityEngine.Object.FindObjectsOfType<Canvas>().Where(c => c.enabled).Select(c => c.name));
        string texts = string.Join(" | ", UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.text != "").Select(t => t.name + ": " + t.text));
        return "[" + Host.scene + "] canvases: " + canvases + "\n  " + texts;
    }
}
