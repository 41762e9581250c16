// The start: does Unity's part for the game's scripts and no more. It builds the scenes (Scenes.cs),
// opens build index 0 and turns typed commands into button presses, collisions, keys, touches and waiting.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    /// <summary>The fixed real time of one frame, in seconds.</summary>
    public const float Step = 0.02f;

    /// <summary>
    /// Runs one fresh game, then one command per input line. It stops when input ends or when Do
    /// returns false, which happens on quit or once the game has asked to quit.
    /// </summary>
    public static void Main()
    {
        NewGame();
        string line;
        while ((line = Console.ReadLine()) != null && Do(line)) { }
    }

    /// <summary>
    /// Holds every writable static field of the game scripts' assembly, with the value it had when
    /// NewGame first ran, before any scene. It is filled once and reused, so each later NewGame
    /// puts the same values back. Object-valued fields get back the same reference, not a new
    /// object.
    /// </summary>
    static List<(FieldInfo field, object value)> launchStatics;

    /// <summary>A fresh run: no objects or saved values, the scripts' statics as at launch, then the first scene.</summary>
    public static void NewGame()
    {
        Engine.Reset();
        launchStatics ??= typeof(GameManager).Assembly.GetTypes()
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToList();
        foreach (var (field, value) in launchStatics) field.SetValue(null, value);
        Engine.sceneOpened = name => Console.WriteLine("scene " + name);
        Scenes.Register();
        // LoadScene only marks the splash scene as pending; the Frame that follows builds it and
        // runs the first Start and Update.
        Engine.LoadScene("splash");
        Engine.Frame(Step);
    }

    /// <summary>Runs one command and the frames it takes; false once the game stops.</summary>
    public static bool Do(string line)
    {
        // Runs of spaces count as one separator, and a blank line does nothing and advances no
        // frame.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        GameObject a = null, b = null;
        float seconds = 0f;
        switch (words[0])
        {
            case "quit":
                return false;
            // The when guards look the objects up, and Find prints a notice for a missing name.
            // The guard then fails and the bare cases further down return without a frame, so
            // "click nothing" prints one line and leaves time still.
            case "click" when words.Length == 2 && (a = Find(words[1])) != null:
                var button = a.GetComponent<Button>();
                // A hidden or non-interactable button is ignored quietly, yet the frame after the
                // switch still runs.
                if (button == null) Console.WriteLine(words[1] + " is not a button");
                else if (a.activeInHierarchy && button.interactable) button.onClick.Invoke();
                break;
            case "hit" when words.Length == 3 && (a = Find(words[1])) != null && (b = Find(words[2])) != null:
                if (Touching(a, b))
                {
                    // Each side receives OnCollisionEnter with a Collision made from the other
                    // object.
                    a.SendMessage("OnCollisionEnter", new Collision(b));
                    b.SendMessage("OnCollisionEnter", new Collision(a));
                }
                break;
            case "enter" when words.Length == 3 && (a = Find(words[1])) != null && (b = Find(words[2])) != null:
                if (Touching(a, b))
                {
                    a.SendMessage("OnTriggerEnter", b.GetComponent<Collider>());
                    b.SendMessage("OnTriggerEnter", a.GetComponent<Collider>());
                }
                break;
            // The key is held for seconds / Step frames, at least one, and released after. This
            // case returns at once, so no extra frame follows.
            case "key" when words.Length == 3 && Enum.TryParse(words[1], out KeyCode key) && Seconds(words[2], out seconds):
                Input.keys.Add(key);
                Run(seconds);
                Input.keys.Remove(key);
                return !Engine.quitRequested;
            case "swipe" when words.Length == 3 && Seconds(words[1], out float x1) && Seconds(words[2], out float x2):
                // Three frames of one touch at height 0: "swipe 100 400" gives Began at x 100,
                // then Moved and Ended at x 400. The numbers are parsed like seconds but are
                // positions.
                foreach (var (phase, x) in new[] { (TouchPhase.Began, x1), (TouchPhase.Moved, x2), (TouchPhase.Ended, x2) })
                {
                    Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, 0f) } };
                    Engine.Frame(Step);
                }
                Input.touches = new Touch[0];
                return !Engine.quitRequested;
            case "wait" when words.Length == 2 && Seconds(words[1], out seconds):
                Run(seconds);
                return !Engine.quitRequested;
            case "show" when words.Length == 1:
                Console.WriteLine(string.Join(" ", Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.name)));
                return true;
            case "show" when words.Length == 2 && (a = Find(words[1])) != null:
                Show(a, "");
                return true;
            case "click" when words.Length == 2: case "hit" when words.Length == 3:
            case "enter" when words.Length == 3: case "show" when words.Length == 2:
                return true;
            default:
                Console.WriteLine("unknown command: " + line);
                return true;
        }
        // click, hit and enter break out to here and cost exactly one frame.
        Engine.Frame(Step);
        return !Engine.quitRequested;
    }

    static bool Seconds(string word, out float value) =>
        float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    static void Run(float seconds)
    {
        // The frame count is seconds over Step, rounded, never below one: wait 1 runs 50 frames,
        // and wait 0 or 0.001 runs 1. The loop stops early once the game asks to quit. Real time
        // decides the count, so with timeScale below 1 scaled time advances less.
        for (int frames = Math.Max(1, (int)Math.Round(seconds / Step)); frames > 0 && !Engine.quitRequested; frames--) Engine.Frame(Step);
    }

    /// <summary>The alive object of that name, an active one first; says so when there is none.</summary>
    public static GameObject Find(string name)
    {
        // Engine.Objects drops destroyed objects, and OrderBy keeps list order within each group,
        // so among several active objects of one name the earliest created wins.
        var found = Engine.Objects.Where(g => g.name == name).OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();
        if (found == null) Console.WriteLine("no object named " + name);
        return found;
    }

    /// <summary>Only active objects with colliders touch.</summary>
    static bool Touching(GameObject a, GameObject b)
    {
        // a is checked before b, so the notice names only the first object that fails.
        foreach (var g in new[] { a, b })
            if (!g.activeInHierarchy || g.GetComponent<Collider>() == null) { Console.WriteLine(g.name + " has no active collider"); return false; }
        return true;
    }

    static void Show(GameObject g, string indent)
    {
        string line = indent + g.name + " active=" + g.activeInHierarchy + " position=" + g.transform.position + " rotation=" + g.transform.rotation;
        if (g.GetComponent<Text>() is Text text) line += " text=\"" + text.text + "\"";
        if (g.GetComponent<Button>() is Button button) line += " interactable=" + button.interactable;
        if (g.GetComponent<Image>() is Image image) line += " fill=" + image.fillAmount.ToString(CultureInfo.InvariantCulture);
        if (g.GetComponent<Slider>() is Slider slider) line += " value=" + slider.value.ToString(CultureInfo.InvariantCulture);
        if (g.GetComponent<Scrollbar>() is Scrollbar bar) line += " value=" + bar.value.ToString(CultureInfo.InvariantCulture);
        Console.WriteLine(line);
        // Children print below their parent, two spaces deeper per level, inactive ones included.
        foreach (var child in Enumerable.Range(0, g.transform.childCount).Select(g.transform.GetChild)) Show(child.gameObject, indent + "  ");
    }
}
