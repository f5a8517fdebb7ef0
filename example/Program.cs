/*
 * Runs the game's scenes without a player window and drives them from standard input, one command
 * a line. Main opens a starting scene, by default "Boot", then passes each line to Command until
 * input ends, the line "quit" arrives or Engine.quit is set. Each command works through Engine:
 * stepping frames of a sixtieth of a second, invoking a method on an active script, pressing a
 * key, setting preferences or reachability, or printing the active hierarchy. A command that
 * throws, including one with missing words or a number that does not parse, prints the usage line
 * instead.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: does the Unity player's part for the game's scenes and takes one command a line
/// from standard input (see the README).
/// </summary>
public static class Program
{
    public const float FrameLength = 1f / 60;

    public static void Main(string[] args)
    {
        Open(args.Length > 0 ? args[0] : "Boot");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Command(line);
        }
        // Quit runs here only if no script quit during a command, so OnApplicationQuit is not sent
        // a second time.
        if (!Engine.quit)
        {
            Application.Quit();
        }
    }

    /// <summary>Registers the build list and runs the first frame of the named scene.</summary>
    public static void Open(string scene)
    {
        Scenes.Register();
        Application.LoadLevel(scene);
        // LoadLevel only queues the load, so this frame does the actual load and then gives the
        // new scene its first Start and Update.
        Engine.Frame(FrameLength);
    }

    public static void Command(string line)
    {
        // A blank line gives no words, so words[0] throws and the catch prints the usage line.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words[0])
            {
                case "wait":
                    // InvariantCulture makes "." the decimal point on any locale; "wait 1" runs 60
                    // frames, and "wait 0.02" gives 1.2, which rounds to 1; zero or a negative
                    // time runs none, and a quit stops the loop early.
                    for (int n = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / FrameLength); n > 0 && !Engine.quit; n--)
                    {
                        Engine.Frame(FrameLength);
                    }
                    break;
                case "click":
                    // "click MenuManager.Play 3" gives the target ["MenuManager", "Play"] and one
                    // int argument 3; with no dot, target[1] fails inside Guard and is logged
                    // rather than printing usage.
                    Click(words[1].Split('.'), words.Length > 2 ? new object[] { int.Parse(words[2]) } : new object[0]);
                    break;
                case "key":
                    // Enum.Parse throws for any name that is not a KeyCode member, which gives
                    // usage; the frame that follows is the only one in which GetKeyDown sees the
                    // key.
                    Engine.Press(Enum.Parse<KeyCode>(words[1]));
                    Engine.Frame(FrameLength);
                    break;
                case "pref":
                    // Rejoins the words after the key, so "pref Name Big Fish" stores the string
                    // "Big Fish", "pref Coins 500" stores the int 500, "pref Coins" stores an
                    // empty string, and a lone "pref" makes the count -1 so Join throws.
                    string value = string.Join(" ", words, 2, words.Length - 2);
                    if (int.TryParse(value, out int number))
                    {
                        PlayerPrefs.SetInt(words[1], number);
                    }
                    else
                    {
                        PlayerPrefs.SetString(words[1], value);
                    }
                    break;
                case "net":
                    // Any word other than "off" means reachable.
                    Application.internetReachability = words[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
                    break;
                case "show":
                    Show();
                    break;
                default:
                    // Unknown commands throw so that they reach the same usage message.
                    throw new ArgumentException(words[0]);
            }
        }
        catch (Exception)
        {
            Console.WriteLine("Commands: wait S | click Type.Method [N] | key Escape | pref KEY VALUE | net off|on | show | quit");
        }
    }

    /// <summary>Calls the method on the active component of the named script type, as a Button's On Click does.</summary>
    static void Click(string[] target, object[] arguments)
    {
        // Takes the first behaviour, in Engine.Behaviours order, whose type's short name matches,
        // so only scripts under active roots can be clicked.
        MonoBehaviour script = Engine.Behaviours().Find(b => b.GetType().Name == target[0]);
        if (script == null)
        {
            Console.WriteLine("No active " + target[0]);
            return;
        }
        // Guard logs both a method that throws and a name InvokeMember cannot find, so neither
        // reaches Command's catch.
        Engine.Guard(() => script.GetType().InvokeMember(target[1], BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, script, arguments));
    }

    static void Show()
    {
        Console.WriteLine("Scene " + SceneManager.GetActiveScene().name + ", timeScale " + Time.timeScale);
        // Inactive roots and everything under them are left out.
        foreach (GameObject go in Engine.Roots())
        {
            if (go.activeSelf)
            {
                Show(go.transform, 1);
            }
        }
        foreach (var button in Engine.guiButtons)
        {
            Console.WriteLine("GUI button \"" + button.Value + "\" at " + button.Key);
        }
    }

    static void Show(Transform t, int depth)
    {
        // Two spaces per level: roots print with 2 spaces, their children with 4.
        string line = new string(' ', 2 * depth) + t.gameObject.name;
        Text text = t.GetComponent<Text>();
        Image image = t.GetComponent<Image>();
        Button button = t.GetComponent<Button>();
        if (text)
        {
            line += " text \"" + text.text + "\"";
        }
        if (image)
        {
            line += " fill " + image.fillAmount + (image.sprite ? " sprite " + image.sprite.name : "");
        }
        if (button)
        {
            line += button.interactable ? " interactable" : " not interactable";
        }
        Console.WriteLine(line);
        // An inactive child is skipped together with its whole subtree.
        for (int i = 0; i < t.childCount; i++)
        {
            if (t.GetChild(i).gameObject.activeSelf)
            {
                Show(t.GetChild(i), depth + 1);
            }
        }
    }
}
