using System;
using System.IO;
using UnityPlayer;

/// <summary>
/// Starts the scene once for the test run, as the player does (its GameRoot, a fresh temporary
/// data folder), and drives it with the player's commands.
/// </summary>
internal static class Game
{
    private static bool started;

    /// <summary>
    /// What the start printed: its log lines, and an "Error:" line for anything that threw.
    /// </summary>
    public static string StartLog { get; private set; }

    public static void Start()
    {
        if (started)
            return;
        started = true;
        string dataPath = Path.Combine(Path.GetTempPath(), "LorraViaTests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dataPath);
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            Player.Boot(dataPath);
            Frames(1);
        }
        finally
        {
            Console.SetOut(console);
        }
        StartLog = log.ToString();
    }

    public static void Frames(int count)
    {
        Player.Frames(count);
    }

    /// <summary>
    /// Runs frames and returns what they printed.
    /// </summary>
    public static string FramesLog(int count)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            Frames(count);
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    /// <summary>
    /// Runs one player command and returns what it printed.
    /// </summary>
    public static string Run(string command)
    {
        return Player.Run(command);
    }
}
