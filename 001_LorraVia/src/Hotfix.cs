using System;
using UnityEngine;

namespace Hotfix
{
    public class Sound : Singleton<Sound>
    {
        public void Loop3DSound(int id, Transform target) { throw new NotImplementedException(); }
    }

    /// <summary>
    /// What a rewarded ad of the world view is watched for.
    /// </summary>
    public enum UseADType
    {
        FactoryCollect,
        AddMoney,
        AddCapacity,
        AddRange,
        AddBatchPickCapacity,
        AddLoadWorker,
        LorryWork1,
        LorryWork2,
        Achievement,
        DigGreenSpeed,
        DigBlueSpeed,
        DigPurpleSpeed,
        DigYellowSpeed,
        DigRedSpeed,
        SoldFloor,
        UpgradePackage,
        SuperPickage,
        OpenYellow,
        OpenRed,
        RoutineTask,
        OpenGreenByTask,
        SpeedUpWorker,
        ExchangeLabour,
        NormalTask,
        VipTask,
        PickReward,
        MillReward,
        DigReward,
        TaskSecondWorker,
        FatigueWastage,
        OpenMax,
        GetMyteryItem,
        PickSelectAward,
        MillSelectAward,
        DigSelectAward,
        ShopSelectAward,
        OpenWorldSelectAward,
        CrystalGrownUp,
        CrystalBreak,
        Gang4,
        Gang11,
        ClickBuyGold,
        PunchOut,
        StoreMoney,
        TimeMachine,
    }
}
