using System;
using UnityEngine;

public class PopTipMgr : Singleton<PopTipMgr>
{
    public void ShowTip(string key) { throw new NotImplementedException(); }

    public static void TryShow(string msg, int type) { throw new NotImplementedException(); }
}

public class LogMgr : Singleton<LogMgr>
{
    public void AddLog(LogNameType name) { throw new NotImplementedException(); }

    public void AddLog(LogNameType name, StatisticsGameEvent gameEvent, string value) { throw new NotImplementedException(); }
}

public enum LogNameType
{
    HomeTransition,
    Upgrade,
    Techup,
}

public enum StatisticsGameEvent
{
    UpgradeI,
}

public enum MoneyMinType
{
    Coin,
}

public enum PackagePropTypeNew
{
    PROPERTY_43,
}

public enum ResourceType
{
    Coin,
}

public enum TableTag
{
    NONE,
    CHARACTOR_KITCHEN_MOVESPPED,
    MACHINE_SHOP_PASSIVE_TIME_ENCHANCE,
}

public enum GuideStepEnum
{
    NONE,
    OPEN_ROOM_1,
}

public enum AtlasNameCommon
{
    UpgradeRoomView,
}

public static class AtlasUtil
{
    public static Sprite GetAtlasSprite(AtlasNameCommon atlas, string name) { throw new NotImplementedException(); }
}

public static class Util
{
    public static class Localization
    {
        public static string Get(string key) { throw new NotImplementedException(); }
    }
}

public static class UnitConfig
{
    /// <summary>
    /// Whole coins below 1000, else one decimal and K, M, B or T: 1234 gives "1.2K".
    /// </summary>
    public static string FormatMoneyUI(double money)
    {
        string[] units = { "", "K", "M", "B", "T" };
        int i = 0;
        for (; money >= 1000 && i < units.Length - 1; i++)
        {
            money /= 1000;
        }
        return (i == 0 ? Math.Floor(money) : Math.Floor(money * 10) / 10).ToString(System.Globalization.CultureInfo.InvariantCulture) + units[i];
    }
}

public static class TimeUtil
{
    /// <summary>
    /// Seconds, rounded up, as m:ss, or h:mm:ss from an hour on.
    /// </summary>
    public static string FormatTime(double seconds)
    {
        TimeSpan time = TimeSpan.FromSeconds(Math.Ceiling(seconds));
        return time.ToString(time.TotalHours >= 1 ? @"h\:mm\:ss" : @"m\:ss");
    }
}

public static class PackageMgr
{
    public static void TryShowTip() { throw new NotImplementedException(); }
}
