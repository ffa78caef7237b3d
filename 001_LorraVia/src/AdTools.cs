using System;
using System.Collections.Generic;
using UnityEngine;

public static class ADTool
{
    public static void AddMines() { throw new NotImplementedException(); }
    public static void AddDoubleGainNum(int seconds) { throw new NotImplementedException(); }
    public static void AddAuto30() { throw new NotImplementedException(); }
    public static void HideBanner() { throw new NotImplementedException(); }
}

public class ClickConstant : Singleton<ClickConstant>
{
    public void SetOrderInterval() { throw new NotImplementedException(); }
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

    public string GetRewardStr() { throw new NotImplementedException(); }
}

public static class Global
{
    public static int worldId;
}

public class AdMngr : Singleton<AdMngr>
{
    public void OpenADForReward(RewardType type) { throw new NotImplementedException(); }
}

public class NativeParameter : Singleton<NativeParameter>
{
    public enum Parameter
    {
        DoubleCoins,
    }

    public void SetIntValue(Parameter key, int value) { throw new NotImplementedException(); }
}

public class MiningMgr : Singleton<MiningMgr>
{
    public float speedCountTimer;

    public double MiningEarnRate() { throw new NotImplementedException(); }
}

public class DataMgr : Singleton<DataMgr>
{
    public class MiniGame
    {
        public bool IsUnlocked;
    }

    public List<MiniGame> DRMiniGames = new List<MiniGame>();
    public List<int> MGOpenCount = new List<int>();
    public int selectedGame;
    public int MiniGameUnlockCount;

    public int PowerUpSubAD() { throw new NotImplementedException(); }
}

public static class TimerCommon
{
    public static string s_countName;
    public static bool s_unhollowEmbedd;
}

public static class Tools
{
    public static bool IsNetConnect() { throw new NotImplementedException(); }
}

public static class NordaRaTool
{
    public static void Log(string msg) { throw new NotImplementedException(); }
}
