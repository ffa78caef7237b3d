using System.Collections.Generic;
using UnityEngine;

namespace Hotfix
{
    /// <summary>
    /// The game's sounds: the looping 3D sounds playing, by sound id, at their target.
    /// </summary>
    public class Sound : Singleton<Sound>
    {
        public readonly Dictionary<int, Transform> loops = new Dictionary<int, Transform>();

        public void Loop3DSound(int id, Transform target)
        {
            loops[id] = target;
            Debug.Log("[Sound] loop " + id + " at " + (target != null ? target.name : "none"));
        }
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
