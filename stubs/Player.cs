// Stand-in for the Unity player, which is not here: it loads the first scene and then takes typed
// commands, one a line, in place of taps and of the Android activity's messages (see README).
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    /// <summary>
    /// Each command is followed by one frame of this fixed length, unlike the Unity player, whose
    /// frames run continuously at a variable rate.
    /// </summary>
    private const float FRAME = 1f / 30;

    public static void Main()
    {
        new GameObject("Main Camera").AddComponent<Camera>().gameObject.AddComponent<AudioSource>();
        new GameObject("PlatformControl").AddComponent<PlatformControl>();
        new GameObject("GameStart").AddComponent<GameStart>();
        PlayerLoop.Frame(FRAME);
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try
            {
                Run(line.Trim());
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }

            PlayerLoop.Frame(FRAME);
        }
    }

    private static void Run(string line)
    {
        string[] words = line.Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : string.Empty;
        switch (words[0])
        {
            case "click":
                PlayerLoop.Click(Find(rest));
                break;
            case "type":
                string[] typed = rest.Split(' ', 2);
                Find(typed[0]).GetComponent<InputField>().text = typed.Length > 1 ? typed[1] : string.Empty;
                break;
            case "send":
                string[] message = rest.Split(' ', 3);
                Find(message[0]).SendMessage(message[1], message.Length > 2 ? message[2] : null);
                break;
            case "wait":
                for (float end = Time.time + float.Parse(rest, CultureInfo.InvariantCulture); Time.time < end;)
                {
                    PlayerLoop.Frame(FRAME);
                }

                break;
            case "show":
                foreach (GameObject root in rest.Length > 0 ? new[] { Find(rest) } : PlayerLoop.roots.ToArray())
                {
                    Show(root, 0);
                }

                break;
            case "":
                break;
            default:
                throw new ArgumentException("unknown command: " + words[0]);
        }
    }

    private static GameObject Find(string path)
    {
        return PlayerLoop.Find(path) ?? throw new ArgumentException("no active object at " + path);
    }

    /// <summary>The active objects, indented by depth, with texts in quotes and sprites in brackets.</summary>
    private static void Show(GameObject gameObject, int depth)
    {
        if (!gameObject.activeSelf)
        {
            return;
        }

        string line = new string(' ', depth * 2) + gameObject.name;
        foreach (Component component in gameObject.components)
        {
            line += component switch
            {
                Text text => " \"" + text.text + "\"",
                InputField input => " \"" + input.text + "\"",
                Image image when image.sprite != null => " [" + image.sprite.name + "]",
                AudioSource source when source.mute => " (muted)",
                _ => string.Empty
            };
        }

        Console.WriteLine(line);
        foreach (Transform child in gameObject.transform.children)
        {
            Show(child.gameObject, depth + 1);
        }
    }
}
