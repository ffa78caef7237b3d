using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// One world: its state (lines, lorries, mountains, money), which WorldMgr changes and saves, and
/// its config (WorldInfo.Config.cs), which WorldView binds.
/// </summary>
public partial class WorldInfo
{
    public int id;

    #region state
    /// <summary>
    /// A world has lines 0 to 6 (SET_LINE_6_WAIT frees line 6); a line at level 0 is locked.
    /// </summary>
    public const int LINE_COUNT = 7;
    public const int MAX_LINE_LVL = 10;

    public bool isUnlock;
    public int[] curOpenLineIndex;
    public int curShowLine;
    public int[] lineLvl;
    public FactoryLineInfo[] factoryLines;
    public Dictionary<int, ulong> levelDic = new Dictionary<int, ulong>();
    public int[][] ingotPerShow = new int[LINE_COUNT][];

    public int maxLorry = 3;
    public int[] lorryAvailable;
    public bool[] lorryLock;
    public int[] lorryCapacity;
    public int[] lorrySpaceBias_X = new int[LINE_COUNT];
    public int[] lorrySpaceBias_Y = new int[LINE_COUNT];
    public Dictionary<int, LorryUnlockTip> lorryCanUnlock_Dic = new Dictionary<int, LorryUnlockTip>();
    public Dictionary<int, int> lorryCount_Dic = new Dictionary<int, int>();
    public Dictionary<int, int> lorryMax_Dic = new Dictionary<int, int>();
    public Dictionary<int, bool> lorryStart_Dic = new Dictionary<int, bool>();
    public Dictionary<int, bool> lorryUnlock_Dic = new Dictionary<int, bool>();

    public bool[] mountainAvailable = new bool[LINE_COUNT];
    public Dictionary<int, Lorry> mountainLorry_Dic = new Dictionary<int, Lorry>();
    public Dictionary<int, bool> mountainUnlock = new Dictionary<int, bool>();
    public int[] mountainUnlockTime;
    public int mountainRatio;
    public float mountainDelayTime = 5f;

    public int factoryRatio;
    public float factoryDelayTime = 5f;

    public int skipCount;
    public int skipLimit = 3;
    public CountPark countPark;

    public BigNumber Double_CurrencyExp;

    private float second;

    /// <summary>
    /// The world's coin balance is the player's one balance.
    /// </summary>
    public BigNumber Double_CurrencyCoin
    {
        get { return MyRoleMgr.instance.roleMoneyCoin; }
        set { MyRoleMgr.instance.roleMoneyCoin = value; }
    }

    /// <summary>
    /// Loads world _id's state from its saved keys (world 0 starts with line 0 open) and
    /// binds the factories of its lines in the scene (GameMgr.Init builds them first).
    /// </summary>
    public WorldInfo Load(int _id)
    {
        id = _id;
        isUnlock = PlayerPrefs.GetInt(Key("unlock"), id == 0 ? 1 : 0) == 1;
        curOpenLineIndex = LoadInts("openLine", new[] { 0, 1 });
        lineLvl = LoadInts("lineLvl", new[] { isUnlock ? 1 : 0, 0, 0, 0, 0, 0, 0 });
        mountainUnlockTime = LoadInts("unlockTime", new int[LINE_COUNT]);
        lorryCapacity = LoadInts("capacity", new[] { 1, 1, 1, 1, 1, 1, 1 });
        lorryAvailable = LoadInts("available", new int[2]);
        lorryLock = lorryAvailable.Select(n => n == 0).ToArray();
        int[] figures = LoadInts("figures", new[] { 1, 1, 1, 0, 1 });
        curShowLine = figures[0];
        mountainRatio = figures[1];
        factoryRatio = figures[2];
        skipCount = figures[3];
        countPark = new CountPark { coefficient = figures[4] };
        int[] started = LoadInts("lorryUnlock", new int[LINE_COUNT]);
        for (int line = 0; line < LINE_COUNT; line++)
        {
            levelDic[line] = (ulong)lineLvl[line];
            ingotPerShow[line] = new int[2];
            // The lorries of the lines park on a slanted grid, two to a row.
            lorrySpaceBias_X[line] = line % 2;
            lorrySpaceBias_Y[line] = line / 2;
            lorryCanUnlock_Dic[line] = new LorryUnlockTip();
            lorryCount_Dic[line] = 0;
            lorryMax_Dic[line] = 2;
            lorryStart_Dic[line] = lorryUnlock_Dic[line] = mountainUnlock[line] = started[line] == 1;
            mountainLorry_Dic[line] = null;
        }

        Factory[] factories = GameMgr.instance.world[id].factoryLines.GetComponentsInChildren<Factory>();
        int[] built = LoadInts("factory", new int[factories.Length]);
        factoryLines = new FactoryLineInfo[factories.Length];
        for (int i = 0; i < factories.Length; i++)
        {
            factoryLines[i] = new FactoryLineInfo { isUnLock = built[i] == 1, meatCheckNum = 0.5 };
            // Each factory costs ten times the one before it.
            factories[i].info = new FactoryBuildInfo { coinCreate = 100 * Math.Pow(10, i), line = factoryLines[i], world = this };
        }

        return this;
    }

    /// <summary>
    /// Brings back the lorries of the started lines, which the scene does not keep, and checks
    /// every line's lorry tip.
    /// </summary>
    public void Check(int worldID)
    {
        for (int line = 0; line < LINE_COUNT; line++)
        {
            if (lorryStart_Dic[line] && mountainLorry_Dic[line] == null)
            {
                lorryCount_Dic[line] = 0;
                CoDelegator.Coroutine(GameObjMgr.instance.CreateLorry(worldID, line).OnLorryEnter(worldID, false));
            }

            CanUnlockLorry(worldID, line);
        }
    }

    public void UnlockOneLine(int lineID)
    {
        if (lineLvl[lineID] == 0)
        {
            SetLvl(lineID, 1);
        }
    }

    public void MaxOneLine(int lineID)
    {
        SetLvl(lineID, MAX_LINE_LVL);
    }

    private void SetLvl(int lineID, int lvl)
    {
        lineLvl[lineID] = lvl;
        levelDic[lineID] = (ulong)lvl;
        curShowLine = Math.Max(curShowLine, lineID + 1);
        Save();
        Debug.Log("[WorldInfo] world " + id + " line " + lineID + " at level " + lvl);
    }

    public void UnlockWorld(bool gm = false)
    {
        isUnlock = true;
        UnlockOneLine(0);
        Save();
        Debug.Log("[WorldInfo] world " + id + " unlocked" + (gm ? " by GM" : ""));
    }

    /// <summary>
    /// The line's wait is skipped and its lorry unlocked at once.
    /// </summary>
    public void SkipUnlockLorry(int lineID)
    {
        mountainUnlockTime[lineID] = 0;
        lorryCanUnlock_Dic[lineID].show = false;
        lorryStart_Dic[lineID] = lorryUnlock_Dic[lineID] = mountainUnlock[lineID] = true;
        skipCount++;
        Save();
        Debug.Log("[WorldInfo] world " + id + " line " + lineID + " lorry unlocked by skip " + skipCount);
    }

    /// <summary>
    /// The tip shows on an open line whose wait is over and whose lorry has not started.
    /// </summary>
    public void CanUnlockLorry(int worldID, int lineID)
    {
        lorryCanUnlock_Dic[lineID].show = lineLvl[lineID] > 0 && mountainUnlockTime[lineID] <= 0 && !lorryStart_Dic[lineID];
    }

    public void AvailableLorry(int index, bool gmUnlock)
    {
        lorryAvailable[index]++;
        lorryLock[index] = false;
        Save();
        Debug.Log("[WorldInfo] world " + id + " lorry slot " + index + " has " + lorryAvailable[index] + (gmUnlock ? " (GM)" : ""));
    }

    public void AddLorryCapacity(int lorryIndex, int count)
    {
        lorryCapacity[lorryIndex] += count;
        Debug.Log("[WorldInfo] world " + id + " lorry " + lorryIndex + " capacity level " + lorryCapacity[lorryIndex]);
    }

    public void Save()
    {
        PlayerPrefs.SetInt(Key("unlock"), isUnlock ? 1 : 0);
        SaveInts("openLine", curOpenLineIndex);
        SaveInts("lineLvl", lineLvl);
        SaveInts("unlockTime", mountainUnlockTime);
        SaveInts("capacity", lorryCapacity);
        SaveInts("available", lorryAvailable);
        SaveInts("figures", new[] { curShowLine, mountainRatio, factoryRatio, skipCount, countPark.coefficient });
        SaveInts("lorryUnlock", lorryUnlock_Dic.Values.Select(b => b ? 1 : 0).ToArray());
        SaveInts("factory", factoryLines.Select(f => f.isUnLock ? 1 : 0).ToArray());
    }

    /// <summary>
    /// A lorry's info for its view, with its line's current capacity level.
    /// </summary>
    public LorryInfo AddView(LorryInfo lorry)
    {
        return new LorryInfo { lineID = lorry.lineID, capacity = lorryCapacity[lorry.lineID] };
    }

    public void SetIngotRatio(int ratio)
    {
        factoryRatio = ratio;
        Save();
    }

    /// <summary>
    /// Counts the lines' waits down a second at a time and checks each line whose wait ends.
    /// </summary>
    public void CountHour()
    {
        second += Time.deltaTime;
        if (second < 1f)
        {
            return;
        }

        second -= 1f;
        for (int line = 0; line < LINE_COUNT; line++)
        {
            if (mountainUnlockTime[line] > 0 && --mountainUnlockTime[line] == 0)
            {
                CanUnlockLorry(id, line);
            }
        }
    }

    /// <summary>
    /// The balance a payment of this type comes from: products pay in coins, the rest in exp.
    /// </summary>
    public double GetLeft(FlyMoneyType type)
    {
        return type == FlyMoneyType.Product ? Double_CurrencyCoin.value : Double_CurrencyExp.value;
    }

    public int GetIngot(int line)
    {
        return ingotPerShow[line].Sum();
    }

    public int GetUnlockLineCount()
    {
        return lineLvl.Count(lvl => lvl > 0);
    }

    private string Key(string name)
    {
        return "World" + id + "_" + name;
    }

    private int[] LoadInts(string name, int[] defaultValue)
    {
        string saved = PlayerPrefs.GetString(Key(name), "");
        return saved.Length == 0 ? defaultValue : Array.ConvertAll(saved.Split(','), int.Parse);
    }

    private void SaveInts(string name, int[] value)
    {
        PlayerPrefs.SetString(Key(name), string.Join(",", value));
    }
    #endregion
}

public class FactoryLineInfo
{
    public bool isUnLock;
    public double meatCheckNum;
}

public class LorryUnlockTip
{
    public bool show;
}

public class CountPark
{
    public int coefficient;

    public void SetCoefficient(int coefficient)
    {
        this.coefficient = coefficient;
    }
}
