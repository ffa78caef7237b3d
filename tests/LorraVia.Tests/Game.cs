using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the scene once for the test run, as the player does: a GameRoot on a new GameObject,
/// its data folder a fresh temporary one; then ticks it.
/// </summary>
internal static class Game
{
    private static bool started;

    public static void Start()
    {
        if (started)
            return;
        started = true;
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "LorraViaTests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Application.persistentDataPath);
        new GameObject("GameRoot").AddComponent<GameRoot>();
        Frames(1);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            PlayerLoop.Frame(1f / 60f);
    }
}
