using System.Collections.Generic;
using UnityEngine;

// 房间强化格子数据
public class UpgradeInfo
{
    #region define
    private const string UPGRADE_LEVEL = "UPGRADE_LEVEL";
    private int m_level;
    #endregion

    #region vars
    /// <summary>
    /// 强化等级
    /// </summary>
    public int Level
    {
        get
        {
            return m_level;
        }
        set
        {
            m_level = value;
        }
    }

    private int worldID;
    public RefUpgrade refUpgrade { get; private set; }

    public int rankStep { get; private set; }

    private const string UNLOCK_STATE = "UNLOCK_STATE";
    private UnlockState m_state;

    public UnlockState State
    {
        get
        {
            return m_state;
        }
        set
        {
            m_state = value;
        }
    }
    #endregion

    /// <summary>
    /// A slot of the given world, its Level and State loaded from the keys it saves; a slot whose
    /// state was never saved starts unlocked.
    /// </summary>
    public UpgradeInfo(int worldID, RefUpgrade refUpgrade)
    {
        this.worldID = worldID;
        this.refUpgrade = refUpgrade;
        m_level = WorldMgr.Instance.GetInt(GetKey(UPGRADE_LEVEL));
        m_state = PlayerPrefs.HasKey(GetKey(UNLOCK_STATE)) ? (UnlockState)WorldMgr.Instance.GetInt(GetKey(UNLOCK_STATE)) : UnlockState.Unlock;
    }

    /// <summary>
    /// One slot per RefUpgrade row, for the current world.
    /// </summary>
    public static List<UpgradeInfo> CreateAll()
    {
        List<UpgradeInfo> infos = new List<UpgradeInfo>();
        foreach (RefUpgrade row in RefUpgrade.cacheMap.Values)
            infos.Add(new UpgradeInfo(WorldMgr.Instance.GetWorldId(), row));
        return infos;
    }

    #region opertions
    /// <summary>
    /// 获取世界存档的key
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public string GetKey(string key)
    {
        // Keys are key + "_" + the slot's Index + "_" + worldID, so each slot keeps its own level
        // in each world.
        return string.Concat(key, "_", refUpgrade.Index.ToString(), "_", worldID.ToString());
    }

    /// <summary>
    /// 获得当前级别花销
    /// </summary>
    /// <returns></returns>
    public double GetCost()
    {
        // cost is indexed by Level, so the table must have an entry for every level up to the
        // maximum.
        double cost = refUpgrade.cost[Level];

        // A property value of 0.2 turns a cost of 101 into ceil(80.8) = 81; the result is rounded
        // up, so a discount never makes it fractional.
        return System.Math.Ceiling(cost * (1 - PlayerMgr.Instance.GetPackagePropValue(PackagePropTypeNew.PROPERTY_43)));
    }

    /// <summary>
    /// 获取当前等级的executeValue
    /// </summary>
    /// <param name="_lv"></param>
    /// <returns></returns>
    public float GetValue(int _lv = -1)
    {
        if (-1 == _lv)
        {
            _lv = Level;
        }

        return refUpgrade.executeValue[_lv];
    }

    /// <summary>
    /// 强化操作
    /// </summary>
    public void Upgrade(bool isFree = false)
    {
        // The maximum level is the last index of executeValue; a table with 11 entries caps Level
        // at 10.
        if (Level >= refUpgrade.executeValue.Length - 1)
        {
            PopTipMgr.Instance.ShowTip("Loc_026");
            return;
        }

        double cost = GetCost();
        // Free upgrades skip the coin check and the deduction but do the same level bump, worker
        // reset and save.
        if (isFree)
        {
            Level += 1;
            WorkerMgr.Instance.ResetCharacter();
            WorldMgr.Instance.SetInt(GetKey(UPGRADE_LEVEL), Level);
        }
        else if (!(PlayerMgr.Instance.GetCoinAmount() >= cost))
        {
            WindowMgr.Open(WindowNames.WindowMinBux);
            LogMgr.Instance.AddLog(LogNameType.HomeTransition, StatisticsGameEvent.UpgradeI, MoneyMinType.Coin.ToString());
            return;
        }
        else
        {
            PlayerMgr.Instance.DecreaseMoney(cost);
            Level += 1;
            WorkerMgr.Instance.ResetCharacter();
            WorldMgr.Instance.SetInt(GetKey(UPGRADE_LEVEL), Level);
        }
        // The success event and logs run for both the free and the paid path.
        GameEvent.Push(EventEnum.UPGRADE_SUCCESS, refUpgrade.roomType);
        LogMgr.Instance.AddLog(LogNameType.Upgrade);
        LogMgr.Instance.AddLog(LogNameType.Techup);
    }

    /// <summary>
    /// 能否进行强化
    /// </summary>
    /// <returns></returns>
    public bool CheckCanUpgrade()
    {
        return PlayerMgr.Instance.GetCoinAmount() >= GetCost();
    }

    /// <summary>
    /// 查询是否已经满级
    /// </summary>
    /// <returns></returns>
    public bool CheckMax()
    {
        return Level >= refUpgrade.executeValue.Length - 1;
    }

    /// <summary>
    /// 解锁房间
    /// </summary>
    public void Unlock()
    {
        // Both the slot's own state and the room's unlockTag key are saved under the current world
        // id.
        State = UnlockState.Unlock;
        WorldMgr.Instance.SetInt(GetKey(UNLOCK_STATE), (int)State);
        // 解锁完成后需要初始探索的格子的升级
        int worldID = WorldMgr.Instance.GetWorldId();
        WorldMgr.Instance.SetInt(refUpgrade.unlockTag + "_" + worldID, 1);
    }
    #endregion


}
