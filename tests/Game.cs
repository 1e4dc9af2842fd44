using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts and the engine stand-in share static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game's scene as the example builds it, on a fresh save, with its log kept.</summary>
static class Game
{
    public static StringWriter Log;

    public static void Start()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Time.timeScale = 1;
        Log = new StringWriter();
        Console.SetOut(Log);
        GameScene.Load();
    }

    public static string Act(string line)
    {
        return GameScene.Act(line);
    }

    public static string Saved()
    {
        return File.ReadAllText(Path.Combine(Application.persistentDataPath, "player_data.gd"));
    }

    public static T Get<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }
}
