// Runs the game as the start does: the host's scenes on the engine stand-in, a new player each time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    static bool registered;

    /// <summary>What the game printed since the last check; an exception it logged fails the test.</summary>
    static readonly StringWriter output = new StringWriter();

    public static void NewPlayer(string scene = "menu")
    {
        if (!registered)
        {
            Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json"));
            Console.SetOut(TextWriter.Synchronized(output));
            Engine.SceneBuilt += Wiring.FillScene;
            Engine.Build(Scenes.Register);
            registered = true;
        }
        PlayerPrefs.DeleteAll();
        Restart(scene);
    }

    /// <summary>Loads the scene again on the same saved progress, as a new start of the game.</summary>
    public static void Restart(string scene = "menu")
    {
        FreshStatics();
        UnityEngine.Random.InitState(7);
        Time.timeScale = 1;
        PlayerPrefs.Reload();
        Engine.LoadScene(scene);
        Engine.Run(0.5f);
        Printed();
    }

    static Dictionary<FieldInfo, object> initial;

    /// <summary>The game's static state as a new process has it.</summary>
    static void FreshStatics()
    {
        if (initial == null)
        {
            initial = new Dictionary<FieldInfo, object>();
            foreach (Type t in typeof(GameSave).Assembly.GetTypes())
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (!f.IsLiteral && !f.IsInitOnly && !t.IsGenericTypeDefinition)
                    {
                        initial[f] = f.GetValue(null);
                    }
                }
            }
        }
        foreach (var field in initial)
        {
            field.Key.SetValue(null, field.Value);
        }
    }

    /// <summary>The lines printed since the last call; fails on a logged exception.</summary>
    public static string Printed()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        Assert.False(text.Contains("Exception: "), text);
        return text;
    }

    public static T Get<T>() where T : Component => (T)Commands.Find(typeof(T).Name);

    /// <summary>A typed command of the start, such as "click UIController.openShop".</summary>
    public static string Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            Commands.Run(line);
        }
        return Printed();
    }

    public static int Int(string key) => PlayerPrefs.GetInt(key);

    public static string Str(string key) => PlayerPrefs.GetString(key);
}
