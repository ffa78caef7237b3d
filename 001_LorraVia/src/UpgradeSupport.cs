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
    public static string FormatMoneyUI(double money) { throw new NotImplementedException(); }
}

public static class TimeUtil
{
    public static string FormatTime(double seconds) { throw new NotImplementedException(); }
}

public static class PackageMgr
{
    public static void TryShowTip() { throw new NotImplementedException(); }
}
