using System;
using Hotfix;
using LorraVia.Bundles.Internal;
using UnityEngine;

/// <summary>
/// A MonoBehaviour singleton reached as Ins.
/// </summary>
public class MbSingleton<T> : SingletonMonoBehavior<T> where T : MonoBehaviour
{
    public static T Ins
    {
        get { return Instance; }
    }
}

/// <summary>
/// Grants the rewards of the world view's rewarded ads.
/// </summary>
public class RewardMgr : MonoBehaviour
{
    public void DigGreenSpeed() { throw new NotImplementedException(); }
    public void DigBlueSpeed() { throw new NotImplementedException(); }
    public void DigPurpleSpeed() { throw new NotImplementedException(); }
    public void DigYellowSpeed() { throw new NotImplementedException(); }
    public void DigRedSpeed() { throw new NotImplementedException(); }
    public void SoldFloor() { throw new NotImplementedException(); }
    public void UpgradePackage() { throw new NotImplementedException(); }
    public void SuperPickage() { throw new NotImplementedException(); }
    public void OpenYellow() { throw new NotImplementedException(); }
    public void OpenRed() { throw new NotImplementedException(); }
    public void RoutineTask() { throw new NotImplementedException(); }
    public void OpenGreenByTask() { throw new NotImplementedException(); }
    public void SpeedUpWorker() { throw new NotImplementedException(); }
    public void ExchangeLabour() { throw new NotImplementedException(); }
    public void ExchangeItem(UseADType type) { throw new NotImplementedException(); }
    public void DigBigItem() { throw new NotImplementedException(); }
    public void TaskSecondWorker() { throw new NotImplementedException(); }
    public void FatigueWastage() { throw new NotImplementedException(); }
    public void OpenMax() { throw new NotImplementedException(); }
    public void GetMyteryItem() { throw new NotImplementedException(); }
    public void PickSelectAward() { throw new NotImplementedException(); }
    public void MillSelectAward() { throw new NotImplementedException(); }
    public void DigSelectAward() { throw new NotImplementedException(); }
    public void ShopSelectAward() { throw new NotImplementedException(); }
    public void OpenWorldSelectAward() { throw new NotImplementedException(); }
    public void CrystalGrownUp() { throw new NotImplementedException(); }
    public void CrystalBreak() { throw new NotImplementedException(); }
    public void GetVipItem1() { throw new NotImplementedException(); }
    public void GetVipItem2() { throw new NotImplementedException(); }
    public void ClickBuyGold() { throw new NotImplementedException(); }
    public void PunchOut() { throw new NotImplementedException(); }
}
