/*
 * Thin wrappers over PlayerPrefs: ints default to 0, and bools are stored as 1 or 0.
 */
using UnityEngine;

/// <summary>
/// Plain saves in PlayerPrefs.
/// </summary>
public static class SaveTool_Plain
{
    public static int GetInt(string key)
    {
        return PlayerPrefs.GetInt(key, 0);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }
}

public class PlayerPrefsUtil : Singleton<PlayerPrefsUtil>
{
    public void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    public bool GetBool(string key)
    {
        // Only a stored 1 reads as true. A missing key reads as false.
        return PlayerPrefs.GetInt(key, 0) == 1;
    }

    public void SetLong(string key, long value)
    {
        // Stored as decimal text because PlayerPrefs has no long type.
        PlayerPrefs.SetString(key, value.ToString());
    }
}
