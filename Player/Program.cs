using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start, doing Unity's part: loads the scene, runs the first frame, then takes one command a
/// line from standard input, handles it inside a frame and prints the screen after it:
/// open NAME, close NAME (a scene), click NAME (a button or toggle), type NAME TEXT, wait SECONDS.
/// </summary>
public class Program
{
    public static void Main(string[] args)
    {
        Scene.Load();
        Engine.Frame(null);
        Console.WriteLine(Scene.Screen());
        string line = Console.ReadLine();
        while (line != null)
        {
            if (line.Trim() != "")
            {
                try
                {
                    Handle(line);
                }
                catch (Exception e)
                {
                    Debug.LogError(e.Message);
                }
                Console.WriteLine(Scene.Screen());
            }
            line = Console.ReadLine();
        }
    }

    public static void Handle(string line)
    {
        string[] words = line.Trim().Split(new char[] { ' ' }, 3);
        if (words[0] == "wait")
        {
            Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            return;
        }
        Engine.Frame(delegate
        {
            switch (words[0])
            {
                case "open":
                    SceneManager.instance.OpenScene((SceneManager.SceneName)Enum.Parse(typeof(SceneManager.SceneName), words[1]));
                    break;
                case "close":
                    SceneManager.instance.CloseScene((SceneManager.SceneName)Enum.Parse(typeof(SceneManager.SceneName), words[1]));
                    break;
                case "click":
                    Click(OnScreen(words[1]));
                    break;
                case "type":
                    OnScreen(words[1]).GetComponent<InputField>().text = words[2];
                    break;
                default:
                    Console.WriteLine("Commands: open NAME, close NAME, click NAME, type NAME TEXT, wait SECONDS");
                    break;
            }
        });
    }

    static void Click(GameObject go)
    {
        Button button = go.GetComponent<Button>();
        if (button != null)
        {
            button.onClick.Invoke();
        }
        else
        {
            Toggle toggle = go.GetComponent<Toggle>();
            toggle.isOn = !toggle.isOn;
        }
    }

    // Only what the player sees can be clicked or typed into.
    static GameObject OnScreen(string name)
    {
        GameObject go = Scene.Get(name);
        if (!go.activeInHierarchy)
        {
            throw new InvalidOperationException(name + " is not on the screen");
        }
        return go;
    }
}
