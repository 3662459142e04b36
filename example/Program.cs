// The start: does Unity's part. It loads the game's scene (or, with "sdk", the SDK test scene), runs the frames and
// hands on, a line at a time, what a person or the phone does.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const string Help = "lines: click <object> <method> [argument] | type <object> <text> | key Escape | " +
        "touch <trigger object> <player object> | pause | resume | wait <seconds>";

    public static void Main(string[] args)
    {
        if (args.Length > 0 && args[0] == "sdk") Scene.LoadSdkTest();
        else Scene.LoadGame();
        Console.WriteLine(Help);
        PlayerLoop.Run(1);
        string line;
        while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            try
            {
                Do(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e);
            }
        }
    }

    // One line of input, then a frame.
    public static void Do(string line)
    {
        var words = line.Trim().Split(new[] { ' ' }, 3);
        string rest = words.Length > 2 ? words[2] : null;
        switch (words[0])
        {
            case "click":
                var parts = (rest ?? "").Split(new[] { ' ' }, 2);
                var target = Find(words[1]);
                if (target != null) target.SendMessage(parts[0], parts.Length > 1 ? Argument(parts[1]) : null);
                break;
            case "type":
                var field = Find(words[1]);
                if (field != null) field.GetComponent<InputField>().text = rest ?? "";
                break;
            case "key":
                PlayerLoop.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                break;
            case "touch":
                // The contact that physics would report to the trigger.
                var trigger = Find(words[1]);
                var other = Find(rest);
                if (trigger != null && other != null) trigger.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
                break;
            case "pause":
            case "resume":
                PlayerLoop.Pause(words[0] == "pause");
                break;
            case "wait":
                PlayerLoop.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                return;
            case "":
                break;
            default:
                Console.WriteLine(Help);
                break;
        }
        PlayerLoop.Frame();
    }

    // Only what is on the screen can be clicked or touched.
    static GameObject Find(string name)
    {
        var found = GameObject.Find(name);
        if (found == null) Console.WriteLine(name + " is not on the screen");
        return found;
    }

    static object Argument(string text)
    {
        int number;
        bool flag;
        if (int.TryParse(text, out number)) return number;
        if (bool.TryParse(text, out flag)) return flag;
        return text;
    }
}
