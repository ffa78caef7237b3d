using System;
using UnityEngine;

public class PopTipMgr : Singleton<PopTipMgr>
{
    /// <summary>
    /// Shows the text of a localisation key in the tip window.
    /// </summary>
    public void ShowTip(string key)
    {
        TryShow(Util.Localization.Get(key), 0);
    }

    public static void TryShow(string msg, int type)
    {
        Debug.Log("[PopTipMgr] " + msg);
        MsgCenter.SendMsg(EventEnum.MsgShowTip, msg);
    }
}

public class LogMgr : Singleton<LogMgr>
{
    public void AddLog(LogNameType name)
    {
        Debug.Log("[LogMgr] " + name);
    }

    public void AddLog(LogNameType name, StatisticsGameEvent gameEvent, string value)
    {
        Debug.Log("[LogMgr] " + name + " " + gameEvent + " " + value);
    }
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
    public static Sprite GetAtlasSprite(AtlasNameCommon atlas, string name)
    {
        return Resources.Load<Sprite>(atlas + "/" + name);
    }
}

public static class Util
{
    public static class Localization
    {
        /// <summary>
        /// There are no translation tables, so a key is its own text.
        /// </summary>
        public static string Get(string key)
        {
            return key;
        }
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
    /// <summary>
    /// The game has no package items here, so there is never a package tip to show.
    /// </summary>
    public static void TryShowTip()
    {
    }
}
