using System;
using UnityEngine;

/// <summary>
/// 解锁强化房间系统
/// </summary>
public abstract class UpgradeHouseInfo
{
    #region define
    /// <summary>
    /// 保存倒计时时间的key
    /// </summary>
    protected const string UNLOCK_LEFT = "UNLOCK_LEFT";

    /// <summary>
    /// 倒计时剩余时间
    /// </summary>
    protected double m_unlockLeft;

    /// <summary>
    /// 保存用于解锁当前房间的金币的key
    /// </summary>
    protected const string IS_UNLOCK = "IS_UNLOCK";

    /// <summary>
    /// 是否解锁
    /// </summary>
    protected bool m_isUnlock;

    /// <summary>
    /// 世界ID
    /// </summary>
    protected int worldID;
    #endregion

    #region vars
    /// <summary>
    /// 刷新解锁状态的回调
    /// </summary>
    public Action refreshUnlock;

    /// <summary>
    /// 解锁动作的回调
    /// </summary>
    public Action unlockAction;

    /// <summary>
    /// 获取解锁花销
    /// </summary>
    protected abstract double UNLOCK_COST { get; }

    /// <summary>
    /// 房间解锁配置中的名称
    /// </summary>
    protected abstract string TAG_STRING { get; }

    /// <summary>
    /// 倒计时剩余时间
    /// </summary>
    public double UnlockLeft
    {
        get
        {
            return m_unlockLeft;
        }
        set
        {
            m_unlockLeft = value;
        }
    }

    /// <summary>
    /// 是否解锁
    /// </summary>
    public bool IsUnlock
    {
        get
        {
            return m_isUnlock;
        }
        set
        {
            m_isUnlock = value;
        }
    }
    #endregion

    #region operation
    /// <summary>
    /// 获取世界存档的key
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    protected virtual string GetKey(string key)
    {
        // Save keys look like TAG_STRING + key + "_" + worldID, so each room's state is stored
        // separately per world; e.g. tag "ROOM_A", key "IS_UNLOCK", world 3 gives
        // "ROOM_AIS_UNLOCK_3".
        return string.Concat(TAG_STRING, key, "_", worldID.ToString());
    }

    /// <summary>
    /// 获取解锁花销
    /// </summary>
    /// <returns></returns>
    public double GetUnlockCost()
    {
        return UNLOCK_COST;
    }

    /// <summary>
    /// 添加解锁金额
    /// </summary>
    /// <param name="money"></param>
    public void AddUnlockMoney(double money)
    {
        // This only deducts coins; it does not change m_unlockLeft or the unlock state.
        PlayerMgr.Instance.DecreaseMoney(money);
    }

    /// <summary>
    /// 解锁
    /// </summary>
    public virtual void Unlock()
    {
        // The cost is spent and the flag is set before saving so the stored value is always true,
        // and only then is the callback fired.
        AddUnlockMoney(UNLOCK_COST);
        m_isUnlock = true;
        WorldMgr.Instance.SetBool(GetKey(IS_UNLOCK), m_isUnlock);

        // unlockAction is invoked without a null check, so it must be assigned (SetData does this)
        // before Unlock runs.
        unlockAction();
    }
    #endregion
}
