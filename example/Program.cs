// The example host: does Unity's part for this game. It makes the objects that live through
// every scene, registers the four scenes in build order, loads MainMenu, then turns typed lines
// into the player's taps, keys, tilt and wheel, and into physics contacts.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Boot();
        string line;
        while (!PlayerLoop.quitRequested && (line = Console.ReadLine()) != null) Run(line);
    }

    public static void Boot()
    {
        PlayerLoop.Reset();
        PlayerLoop.Build(Scenes.Persistent);
        PlayerLoop.AddScene("MainMenu", Scenes.MainMenu);
        PlayerLoop.AddScene("Settings", Scenes.Settings);
        PlayerLoop.AddScene("LevelSelection", Scenes.LevelSelection);
        PlayerLoop.AddScene("GamePlay", Scenes.GamePlay);
        PlayerLoop.Load("MainMenu");
        PlayerLoop.Frame();
    }

    /// <summary>One typed line: tap, key, tilt, hold, release, wait, enter, hit or show.</summary>
    public static void Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        try
        {
            switch (w[0])
            {
                case "tap": Tap(w[1]); break;
                case "key":
                    KeyCode key = Enum.Parse<KeyCode>(w[1]);
                    Input.PressKey(key);
                    PlayerLoop.Frame();
                    Input.ReleaseKey(key);
                    break;
                case "tilt": Input.acceleration = new Vector3(Number(w[1]), 0, -1); break;
                case "hold":
                    Input.mouseHeld = true;
                    Input.mousePosition = new Vector3(Number(w[1]), 100, 0);
                    break;
                case "release": Input.mouseHeld = false; break;
                case "wait":
                    for (int i = (int)Math.Round(Number(w[1]) / PlayerLoop.frameTime); i > 1 && !PlayerLoop.quitRequested; i--) PlayerLoop.Frame();
                    break;
                case "enter": PlayerLoop.Trigger(Named(w[1]), Named(w[2])); break;
                case "hit": PlayerLoop.Collide(Named(w[1]), Named(w[2])); break;
                case "show": Show(); return;
                default: Console.WriteLine("unknown command: " + line); return;
            }
            int loads = PlayerLoop.loadCount;
            PlayerLoop.Frame();
            // A scene loaded at the end of that frame gets its first frame too, so it has started.
            if (PlayerLoop.loadCount != loads) PlayerLoop.Frame();
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is ArgumentException || e is FormatException)
        {
            Console.WriteLine("skipped: " + line + " (" + e.Message + ")");
        }
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static GameObject Named(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object named " + name);

    /// <summary>A button: calls the script method of that name on the first active behaviour that has it.</summary>
    static void Tap(string method)
    {
        MonoBehaviour target = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.enabled &&
            b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes)?.DeclaringType.Assembly == typeof(mainmenu).Assembly);
        if (target == null) throw new ArgumentException("no button calls " + method);
        PlayerLoop.Call(target, method);
    }

    /// <summary>The screen: active objects with their texts and fills, moving cars, and the prefs.</summary>
    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName + ", time scale " + Time.timeScale);
        Console.WriteLine("active: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.name)));
        foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>())
            Console.WriteLine(t.name + ": \"" + t.text.Replace("\n", "\\n") + "\"");
        foreach (Image i in UnityEngine.Object.FindObjectsOfType<Image>())
            Console.WriteLine(i.name + ": fill " + i.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
        foreach (MonoBehaviour car in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Where(b => (b is hoMove && b.enabled) || b is VehicleControl))
            Console.WriteLine(car.name + " at " + car.transform.position);
        Console.WriteLine("prefs: " + string.Join(", ", PlayerPrefs.All.Select(p => p.Key + "=" + p.Value)));
    }
}
