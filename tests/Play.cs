using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's static state: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as a player does: a fresh install, the scene, then commands.
/// </summary>
public static class Play
{
    static StringWriter log;

    /// <summary>
    /// A fresh install: cleared PlayerPrefs, then the start.
    /// </summary>
    public static void Start()
    {
        PlayerPrefs.DeleteAll();
        ThemeCtrl.TargetPage = 0;
        Load();
    }

    /// <summary>
    /// The start: a fresh scene and its first frame, with what was saved kept.
    /// </summary>
    public static void Load()
    {
        Scene.Load();
        log = new StringWriter();
        Console.SetOut(log);
        Engine.Frame(null);
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Handle(command);
        }
    }

    public static string Text(string name)
    {
        return Scene.Get(name).GetComponent<Text>().text;
    }

    public static bool Shown(string name)
    {
        return Scene.Get(name).activeInHierarchy;
    }

    public static bool IsOpen(SceneManager.SceneName name)
    {
        return SceneManager.SceneList.Contains(name);
    }

    /// <summary>
    /// What was logged since the last call.
    /// </summary>
    public static string Logged()
    {
        string text = log.ToString();
        log.GetStringBuilder().Clear();
        return text;
    }
}
