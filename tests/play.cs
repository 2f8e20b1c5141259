/*
 * Starts a scene on a new temporary prefs file with console output captured, then reads state back
 * by object name; start must come first in each test, and tests run one at a time because these
 * statics are shared.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene from the example on a temporary prefs file, as a user would.</summary>
static class play
{
    public static StringWriter log;

    public static void start(string scene, string prefs)
    {
        string file = Path.GetTempFileName();
        // Each ", " becomes a new line, so "Player Level=1, Correct=1" writes two key=value lines.
        File.WriteAllText(file, prefs.Replace(", ", "\n"));
        PlayerPrefs.path = file;
        log = new StringWriter();
        Console.SetOut(log);
        scenes.register();
        Host.load(scene);
    }

    public static int pref(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    public static T find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static string text(string name)
    {
        return find<UnityEngine.UI.Text>(name).text;
    }

    public static bool flag(string name, string parameter)
    {
        return find<Animator>(name).GetBool(parameter);
    }

    public static string scene()
    {
        return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
    }
}
