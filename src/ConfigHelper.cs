using System.Collections.Generic;
using UnityEngine;

public class ConfigHelper : Singleton<ConfigHelper>
{
    /// <summary>
    /// The row of a config table whose id is id, or null.
    /// </summary>
    private static Dictionary<string, string> Row(string table, int id)
    {
        return ConfigLoader.Rows(table).Find(row => row["id"] == id.ToString());
    }

    /// <summary>
    /// The WorldInfo that WorldMgr keeps for the world id, its config part filled from
    /// Config/WorldInfo; null when either has none.
    /// </summary>
    public WorldInfo GetWorldInfo(int id)
    {
        Dictionary<string, string> row = Row("WorldInfo", id);
        WorldInfo info = WorldMgr.Instance.GetInfo(id);
        if (row == null || info == null)
        {
            return null;
        }
        foreach (string key in row.Keys)
        {
            System.Reflection.FieldInfo field = typeof(WorldInfo).GetField(key);
            if (field != null && field.FieldType == typeof(string))
            {
                field.SetValue(info, row[key]);
            }
        }
        info.FactoryInfo ??= new FactoryInfo { id = id };
        info.WorkerHouseInfo ??= new WorkerHouseInfo(id);
        info.MinerInfo ??= new MinerInfo();
        info.MountainInfo ??= new MountainInfo();
        info.SecLorry ??= new SecLorryAsset();
        return info;
    }

    public GameObject GetPrefab(string name)
    {
        return Resources.Load<GameObject>("Prefabs/" + name);
    }

    public GlobalConfig GetGlobal(int id)
    {
        return new GlobalConfig { playerValue = Row("Global", id)["playerValue"] };
    }
}

public class GlobalConfig
{
    public string playerValue;
}

/// <summary>
/// The world view's refresh requests for the dig path, the AI path and the money fly point.
/// </summary>
public static class RefreshConfig
{
    public static void DigPathFind2(int index)
    {
        Debug.Log("[RefreshConfig] dig path " + index);
    }

    public static void AIResetPath(bool reset)
    {
        Debug.Log("[RefreshConfig] AI path reset " + reset);
    }

    public static void RefreshFlyPoint()
    {
    }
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
    public static Transform FindChildByPath(GameObject root, string path)
    {
        return root.transform.Find(path);
    }

    /// <summary>
    /// The first node named name anywhere below root, depth first.
    /// </summary>
    public static Transform FindChildByName(GameObject root, string name)
    {
        foreach (Transform child in root.transform)
        {
            Transform found = child.name == name ? child : FindChildByName(child.gameObject, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}

public static class test
{
    /// <summary>
    /// The GM switch: set "GMTest" to 1 in PlayerPrefs.
    /// </summary>
    public static bool GetGMTest()
    {
        return PlayerPrefs.GetInt("GMTest") == 1;
    }
}
