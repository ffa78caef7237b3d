using System;
using UnityEngine;

public class ConfigHelper : Singleton<ConfigHelper>
{
    public WorldInfo GetWorldInfo(int id) { throw new NotImplementedException(); }
    public GameObject GetPrefab(string name) { throw new NotImplementedException(); }
    public GlobalConfig GetGlobal(int id) { throw new NotImplementedException(); }
}

public class GlobalConfig
{
    public string playerValue;
}

public static class RefreshConfig
{
    public static void DigPathFind2(int index) { throw new NotImplementedException(); }
    public static void AIResetPath(bool reset) { throw new NotImplementedException(); }
    public static void RefreshFlyPoint() { throw new NotImplementedException(); }
}

/// <summary>
/// The scene objects that the views look up.
/// </summary>
public static class ReferHolder
{
    public static GameObject World;
}

public static class GameTool
{
    public static Transform FindChildByPath(GameObject root, string path) { throw new NotImplementedException(); }
    public static Transform FindChildByName(GameObject root, string name) { throw new NotImplementedException(); }
}

public static class test
{
    public static bool GetGMTest() { throw new NotImplementedException(); }
}
