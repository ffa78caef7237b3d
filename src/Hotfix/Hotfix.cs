using UnityEngine;

namespace Hotfix
{
    /// <summary>
    /// The game's sounds: a looping 3D sound is logged with its target.
    /// </summary>
    public class Sound : Singleton<Sound>
    {
        public void Loop3DSound(int id, Transform target)
        {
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
