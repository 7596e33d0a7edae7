using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is shared: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from nothing: a fresh data folder, and the program booted as the start does.</summary>
public static class Play
{
    /// <summary>Clears the engine and points the data folder at a new empty one.</summary>
    public static string Fresh()
    {
        Engine.Reset();
        string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_DATA", data);
        UnityEngine.Random.Reseed();
        return data;
    }

    /// <summary>A fresh start of the program, at the main menu.</summary>
    public static void Boot()
    {
        Fresh();
        Host.Boot();
    }

    /// <summary>Runs the commands a player types, one a line.</summary>
    public static string Run(params string[] commands)
    {
        string output = "";
        foreach (string command in commands) output += Host.Execute(command);
        return output;
    }
}
