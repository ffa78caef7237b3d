/*
 * Helpers for the ad reward flow. ADTool turns reward-window grants into ADMgr boosts or hides the
 * banner. The small singletons and static classes around it hold the values that flow reads: the
 * order-interval time, the reward kind, the mining rate, the mini-game lists and PlayerPrefs
 * entries.
 */
using System.Collections.Generic;
using LorraVia;
using UnityEngine;

/// <summary>
/// The grants of the ad reward window, on ADMgr's boosts.
/// </summary>
public static class ADTool
{
    /// <summary>
    /// GrantBoost's second argument takes seconds as a float: AddMines passes 0, AddAuto30 a fixed
    /// 30, and AddDoubleGainNum forwards its int.
    /// </summary>
    public static void AddMines() { ADMgr.Instance.GrantBoost(1, 0f); }
    public static void AddDoubleGainNum(int seconds) { ADMgr.Instance.GrantBoost(5, seconds); }
    public static void AddAuto30() { ADMgr.Instance.GrantBoost(6, 30f); }
    public static void HideBanner() { AdManager.Instance.HideBannerAD(); }
}

public class ClickConstant : Singleton<ClickConstant>
{
    /// <summary>
    /// Game time of the last order interval set.
    /// </summary>
    public float orderIntervalTime;

    public void SetOrderInterval() { orderIntervalTime = Time.time; Debug.Log("[ClickConstant] order interval at " + orderIntervalTime); }
}

/// <summary>
/// Why the ad reward window was opened, and what it grants.
/// </summary>
public class ClickReward
{
    public enum OpenRewardType
    {
        NONE,
        SPIN,
        MORDER,
        BOOST,
    }

    public int rewardType;

    /// <summary>
    /// Casts the stored int back to the enum, so 2 gives "MORDER", while an int with no matching
    /// member gives its digits, such as "7".
    /// </summary>
    public string GetRewardStr() { return ((OpenRewardType)rewardType).ToString(); }
}

public static class Global
{
    /// <summary>
    /// Read again on each access, so it follows WorldMgr's current world after a switch.
    /// </summary>
    public static int worldId => WorldMgr.instance.CurWorldID;
}

public class AdMngr : Singleton<AdMngr>
{
    public int openCount;

    public void OpenADForReward(RewardType type) { Debug.Log("[AdMngr] open ad for reward " + type + ", " + ++openCount); }
}

public class NativeParameter : Singleton<NativeParameter>
{
    public enum Parameter
    {
        DoubleCoins,
    }

    /// <summary>
    /// The PlayerPrefs key is the member's name, so DoubleCoins is stored under "DoubleCoins".
    /// </summary>
    public void SetIntValue(Parameter key, int value) { PlayerPrefs.SetInt(key.ToString(), value); }
}

public class MiningMgr : Singleton<MiningMgr>
{
    public float speedCountTimer;
    public double earnRate = 1;

    public double MiningEarnRate() { return earnRate; }
}

public class DataMgr : Singleton<DataMgr>
{
    public class MiniGame
    {
        public bool IsUnlocked;
    }

    public List<MiniGame> DRMiniGames = new List<MiniGame> { new MiniGame() };
    public List<int> MGOpenCount = new List<int> { 0 };
    public int selectedGame;
    public int MiniGameUnlockCount = 3;
    public int powerUpSubAD = 1;

    public int PowerUpSubAD() { return powerUpSubAD; }
}

public static class TimerCommon
{
    public static string s_countName = "TimerCommon_Count";
    public static bool s_unhollowEmbedd;
}

public static class Tools
{
    /// <summary>
    /// The player is always online.
    /// </summary>
    public static bool IsNetConnect() { return true; }
}

public static class NordaRaTool
{
    public static void Log(string msg) { Debug.Log(msg); }
}
