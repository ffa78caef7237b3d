/*
 * Lists kinds of flying-money event and trigger states, which share most names.
 */
using UnityEngine;


public enum FlyMoneyType
{
    UnlockLine,
    UpgradeLine,
    UpgradeFactory,
    UnlockWorker,
    UnlockPlayer,
    UnlockCar,
    UnlockMountain,
    Product,
    Submit,
    Worker,
}


/// <summary>
/// None takes zero here, so UnlockLine is 1, not 0 as in FlyMoneyType.
/// </summary>
public enum TriggerState
{
    None,         //无事件
    UnlockLine,
    UpgradeLine,
    UpgradeFactory,
    UnlockWorker,
    UnlockPlayer,
    UnlockCar,
    UnlockMountain,
    UpgradePlayer,
    UpgradeCar,
    UpgradeWorker,
    SkipTime,
}
