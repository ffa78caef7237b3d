using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// Reads the config tables and settings from Resources/Config at start.
/// </summary>
public static class ConfigLoader
{
    public static void Load()
    {
        RefBoost.cacheMap = LoadTable<RefBoost>("RefBoost");
        RefFloor.cacheMap = LoadTable<RefFloor>("RefFloor");
        RefSpin.cacheMap = LoadTable<RefSpin>("RefSpin");
        RefUpgrade.cacheMap = LoadTable<RefUpgrade>("RefUpgrade");
        RefWorld.cacheMap = LoadTable<RefWorld>("RefWorld");
        RefBase.config = RefWorld.cacheMap.Values;
        PlayerConfig.configInfos = JsonMapper.ToObject<Dictionary<string, string>>(Read("PlayerConfig"));
        LevelMgr.Instance.Load();
    }

    /// <summary>
    /// One row per JSON object of the table, keyed by the row's first key.
    /// </summary>
    private static Dictionary<int, T> LoadTable<T>(string table) where T : RefBase, new()
    {
        var map = new Dictionary<int, T>();
        var rows = Rows(table);
        for (int line = 0; line < rows.Count; line++)
        {
            var row = new T();
            row.LoadByLine(rows[line], line);
            map.Add(int.Parse(rows[line][row.GetFirstKeyName()]), row);
        }
        return map;
    }

    /// <summary>
    /// The text of Resources/Config/&lt;name&gt;.json.
    /// </summary>
    public static string Read(string name)
    {
        return Resources.Load<TextAsset>("Config/" + name).text;
    }

    /// <summary>
    /// The rows of a config table, each a flat JSON object.
    /// </summary>
    public static List<Dictionary<string, string>> Rows(string table)
    {
        return JsonMapper.ToObject<List<Dictionary<string, string>>>(Read(table));
    }
}
