using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine is global state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    public static StringWriter output;

    // A new start of the game in its own persistentDataPath, with a saved info.xml where given.
    public static void Start(int dz = 0, int level = 1, bool saved = true)
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        if (saved)
        {
            var bundled = File.ReadAllText(Application.streamingAssetsPath + "/info.xml").Replace("<dz>0</dz>", "<dz>" + dz + "</dz>");
            File.WriteAllText(SavedPath, new Regex("<level>1</level>").Replace(bundled, "<level>" + level + "</level>", 1));
        }
        output = new StringWriter();
        Console.SetOut(output);
        Engine.Reset();
        UnityEngine.Random.InitState(7);
        Scenes.Register();
        Engine.Load(0);
        Frames(1);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
        }
    }

    public static GameObject Find(string name) => Scenes.Find(name);

    public static T Get<T>(string name) => Find(name).GetComponent<T>();

    public static void Click(string name)
    {
        Get<Button>(name).onClick.Invoke();
        Frames(1);
    }

    // Clicks a button that loads a scene, and lets the scene's behaviours start.
    public static void Open(string chapter)
    {
        Click(chapter);
        Frames(1);
    }

    // A's trigger meets B's collider, then one frame.
    public static void Touch(string trigger, string other, string phase)
    {
        Engine.Trigger(Find(trigger), Find(other), phase);
        Frames(1);
    }

    public static void Key(KeyCode key)
    {
        Input.keys.Add(key);
        Frames(1);
    }

    public static string SavedPath => Application.persistentDataPath + "/info.xml";

    public static string Saved(string path)
    {
        var document = new XmlDocument();
        document.Load(SavedPath);
        return document.SelectSingleNode("info/" + path).InnerText;
    }
}
