/*
 * Reads the Level config as JSON into a throwaway LevelMgr and moves its five tables onto this
 * instance. FixedDouble and LevelData are the row shapes those tables hold.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// Level figures read from Config/Level: fixed values by key, and level rows by world and level.
/// </summary>
public class LevelMgr : Singleton<LevelMgr>
{
    public Dictionary<string, FixedDouble> configFixdDouble = new Dictionary<string, FixedDouble>();
    public Dictionary<string, int> configInt1 = new Dictionary<string, int>();
    public Dictionary<string, int> configInt2 = new Dictionary<string, int>();
    public Dictionary<string, LevelData> config1 = new Dictionary<string, LevelData>();
    public Dictionary<string, LevelData> config2 = new Dictionary<string, LevelData>();

    public void Load()
    {
        // LitJson fills the new object by field name, so the JSON keys must match these field
        // names. Each table is then replaced whole, which drops whatever an earlier Load put
        // there.
        LevelMgr data = JsonMapper.ToObject<LevelMgr>(ConfigLoader.Read("Level"));
        configFixdDouble = data.configFixdDouble;
        configInt1 = data.configInt1;
        configInt2 = data.configInt2;
        config1 = data.config1;
        config2 = data.config2;
    }
}

public class FixedDouble
{
    public double value;
}

public class LevelData
{
    public int worldID;
    public double meatNum;
    public int totalProb;
}
