using System;
using System.Globalization;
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

    /// <summary>The program ends (the engine's pause and quit messages) and starts again on the same data.</summary>
    public static void Restart()
    {
        Host.End();
        Engine.Reset();
        Host.Boot();
    }

    /// <summary>Seeds the random numbers as GAME_SEED does, so that deals and bids repeat.</summary>
    public static void Seed(int seed)
    {
        Environment.SetEnvironmentVariable("GAME_SEED", seed.ToString(CultureInfo.InvariantCulture));
        UnityEngine.Random.Reseed();
        Environment.SetEnvironmentVariable("GAME_SEED", null);
    }

    /// <summary>Runs frames until done, and fails if it never is.</summary>
    public static void Until(Func<bool> done)
    {
        for (int i = 0; i < 20000 && !done(); i++) Engine.Frame();
        Assert.True(done());
    }

    /// <summary>A player's tap on the object's position.</summary>
    public static void Tap(GameObject go)
    {
        Run(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", go.transform.position.x, go.transform.position.y));
    }

    public static string State(GameObject go) { return go.GetComponent<Animator>().state; }
}
