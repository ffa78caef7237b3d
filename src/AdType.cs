using UnityEngine;

/// <summary>
/// Blank lines between groups add no gaps; values run 0 to 13 in listed order, and Max counts them.
/// </summary>
public enum AdType
{
    Fly,
    Offline,
    Spin,
    FreeUpgrade,

    UnlockPlayerDig,
    GoldenCar,
    Miner,


    DoubleGainAD,
    AutoDriveAD,

    ADSkipUnlockMountain,   //广告激活解锁山
    FlyRewordAD_Coin,       //飞行器奖励翻倍
    FlyRewordAD_Boost,      //飞行器提升 + boost

    UnitBonus,
    BackGround,

    Max,

}
