using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One world: its state (lines, lorries, mountains, money), which WorldMgr changes and saves, and
/// its config (WorldInfo.Config.cs), which WorldView binds.
/// </summary>
public partial class WorldInfo
{
    public int id;

    #region state
    public int[] curOpenLineIndex;
    public int curShowLine;
    public int[] lineLvl;
    public FactoryLineInfo[] factoryLines;
    public Dictionary<int, ulong> levelDic;
    public int[][] ingotPerShow;

    public int maxLorry;
    public int[] lorryAvailable;
    public bool[] lorryLock;
    public int[] lorryCapacity;
    public int[] lorrySpaceBias_X;
    public int[] lorrySpaceBias_Y;
    public Dictionary<int, LorryUnlockTip> lorryCanUnlock_Dic;
    public Dictionary<int, int> lorryCount_Dic;
    public Dictionary<int, int> lorryMax_Dic;
    public Dictionary<int, bool> lorryStart_Dic;
    public Dictionary<int, bool> lorryUnlock_Dic;

    public bool[] mountainAvailable;
    public Dictionary<int, Lorry> mountainLorry_Dic;
    public Dictionary<int, bool> mountainUnlock;
    public int[] mountainUnlockTime;
    public int mountainRatio;
    public float mountainDelayTime;

    public int factoryRatio;
    public float factoryDelayTime;

    public int skipCount;
    public int skipLimit;
    public CountPark countPark;

    public BigNumber Double_CurrencyExp;

    /// <summary>
    /// The world's coin balance is the player's one balance.
    /// </summary>
    public BigNumber Double_CurrencyCoin
    {
        get { return MyRoleMgr.instance.roleMoneyCoin; }
        set { MyRoleMgr.instance.roleMoneyCoin = value; }
    }

    public void Check(int worldID)
    {
        throw new NotImplementedException();
    }

    public void UnlockOneLine(int lineID)
    {
        throw new NotImplementedException();
    }

    public void MaxOneLine(int lineID)
    {
        throw new NotImplementedException();
    }

    public void UnlockWorld(bool gm = false)
    {
        throw new NotImplementedException();
    }

    public void SkipUnlockLorry(int lineID)
    {
        throw new NotImplementedException();
    }

    public void CanUnlockLorry(int worldID, int lineID)
    {
        throw new NotImplementedException();
    }

    public void AvailableLorry(int index, bool gmUnlock)
    {
        throw new NotImplementedException();
    }

    public void AddLorryCapacity(int lorryIndex, int count)
    {
        throw new NotImplementedException();
    }

    public void Save()
    {
        throw new NotImplementedException();
    }

    public LorryInfo AddView(LorryInfo lorry)
    {
        throw new NotImplementedException();
    }

    public void SetIngotRatio(int num)
    {
        throw new NotImplementedException();
    }

    public void CountHour()
    {
        throw new NotImplementedException();
    }

    public double GetLeft(FlyMoneyType type)
    {
        throw new NotImplementedException();
    }

    public int GetIngot(int line)
    {
        throw new NotImplementedException();
    }

    public int GetUnlockLineCount()
    {
        throw new NotImplementedException();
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
    public void SetCoefficient(int coefficient)
    {
        throw new NotImplementedException();
    }
}
