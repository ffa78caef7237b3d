using System;
using System.Diagnostics;
using System.IO;
using UnityPlayer;

/// <summary>
/// Starts the scene once for the test run, as the player does (its GameRoot, a fresh temporary
/// data folder), and drives it with the player's commands.
/// </summary>
internal static class Game
{
    private static bool started;

    private static string dataPath;

    /// <summary>
    /// What the start printed: its log lines, and an "Error:" line for anything that threw.
    /// </summary>
    public static string StartLog { get; private set; }

    public static void Start()
    {
        if (started)
            return;
        started = true;
        dataPath = Path.Combine(Path.GetTempPath(), "LorraViaTests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dataPath);
        StartLog = Log(() =>
        {
            Player.Boot(dataPath);
            Frames(1);
        });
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
        return Log(() => Frames(count));
    }

    /// <summary>
    /// Runs the action and returns what it printed.
    /// </summary>
    public static string Log(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    /// <summary>
    /// Saves the player prefs, starts the player program anew on the same data folder, runs the
    /// commands there and returns what it printed.
    /// </summary>
    public static string Restart(params string[] commands)
    {
        UnityEngine.PlayerPrefs.Save();
        string script = Path.Combine(dataPath, "restart.txt");
        File.WriteAllLines(script, commands);
        string program = Path.Combine(AppContext.BaseDirectory, "UnityPlayer.dll");
        var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
        start.ArgumentList.Add(program);
        start.ArgumentList.Add(script);
        start.Environment["LORRAVIA_DATA"] = dataPath;
        using (Process process = Process.Start(start))
        {
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }
}
