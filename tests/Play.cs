/*
 * Helpers that the test classes import statically. From starts a scene on a known state, Do types
 * lines and fails on any reply, and Shown, Text, Pref and Facing read the result. Tests run one at
 * a time because they share the engine's static scene, prefs and flags.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using N = System.Numerics;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game's scenes and types the start's commands, from empty PlayerPrefs and reset statics.</summary>
static class Play
{
    public static void From(int scene, params (string key, int value)[] prefs)
    {
        // Debug.Log writes to standard error, so this hides the script exceptions that frames log.
        Console.SetError(TextWriter.Null);
        // PlayerPrefs and the statics reset below last for the whole process, while a scene load
        // clears only objects and coroutines.
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in prefs)
            PlayerPrefs.SetInt(key, value);
        (Time.timeScale, AudioListener.pause, Application.quitRequested) = (1, false, false);
        (levelmanager.timer, levelmanager.reach, Destination.enter, Adds.instance) = (true, false, false, null);
        Game.Start(scene);
    }

    /// <summary>Types each line; a line that names nothing fails the test.</summary>
    public static void Do(params string[] lines)
    {
        // Any reply, such as "unknown", "nothing active is named" or "has no", fails the test.
        var output = new StringWriter();
        foreach (var line in lines)
            Game.Command(line, output);
        Assert.Equal("", output.ToString());
    }

    public static bool Shown(string name) => GameObject.Find(name) != null;
    /// <summary>
    /// Throws when no active object has that name or when the object has no Text.
    /// </summary>
    public static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
    public static int Pref(string key) => PlayerPrefs.GetInt(key);

    public static void Facing(string name, string target)
    {
        var from = GameObject.Find(name).transform;
        var direction = N.Vector3.Normalize((N.Vector3)GameObject.Find(target).transform.position - from.position);
        // The object's forward direction is +Z turned by its rotation, and it must match the unit
        // direction to the target within 1e-4.
        Assert.True(N.Vector3.Distance(direction, N.Vector3.Transform(N.Vector3.UnitZ, from.rotation)) < 1e-4);
    }
}
