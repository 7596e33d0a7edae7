using System;
using UnityEngine;

/// <summary>
/// Starts the game: builds the menu, then reads one command a line from standard input (see the
/// README) until `quit`, the game's own quit, or the end of the input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host.Boot();
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "" || line.TrimStart().StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            Console.Write(Host.Execute(line));
        }
        Host.End();
    }
}
