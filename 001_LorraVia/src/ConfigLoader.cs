using System;

/// <summary>
/// Reads the config tables and settings from Resources/Config at start.
/// </summary>
public static class ConfigLoader
{
    public static void Load()
    {
        throw new NotImplementedException();
    }
}
