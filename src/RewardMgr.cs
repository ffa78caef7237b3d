using System.Runtime.CompilerServices;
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
/// Grants the rewards of the world view's rewarded ads. Each reward is saved in PlayerPrefs under
/// "REWARD_" and its method's name: a speed multiplier (from 1), a capacity, a worker or item count,
/// or the coins granted (added to the one coin balance).
/// </summary>
public class RewardMgr : MonoBehaviour
{
    public void DigGreenSpeed() { Grant("speed", 0.5f, 1f); }
    public void DigBlueSpeed() { Grant("speed", 0.5f, 1f); }
    public void DigPurpleSpeed() { Grant("speed", 0.5f, 1f); }
    public void DigYellowSpeed() { Grant("speed", 0.5f, 1f); }
    public void DigRedSpeed() { Grant("speed", 0.5f, 1f); }
    public void SoldFloor() { Coins(500); }
    public void UpgradePackage() { Grant("capacity", 5); }
    public void SuperPickage() { Grant("item", 1); }
    public void OpenYellow() { Grant("opened", 1); }
    public void OpenRed() { Grant("opened", 1); }
    public void RoutineTask() { Coins(200); }
    public void OpenGreenByTask() { Grant("opened", 1); }
    public void SpeedUpWorker() { Grant("speed", 0.5f, 1f); }
    public void ExchangeLabour() { Grant("worker", 1); }
    public void ExchangeItem(UseADType type) { Grant("item", 1, 0f, "ExchangeItem_" + type); }
    public void DigBigItem() { Grant("item", 1); }
    public void TaskSecondWorker() { Grant("worker", 1); }
    public void FatigueWastage() { Grant("fatigue rate", -0.25f, 1f); }
    public void OpenMax() { Grant("capacity", 10); }
    public void GetMyteryItem() { Grant("item", 1); }
    public void PickSelectAward() { Grant("item", 1); }
    public void MillSelectAward() { Grant("item", 1); }
    public void DigSelectAward() { Grant("item", 1); }
    public void ShopSelectAward() { Grant("item", 1); }
    public void OpenWorldSelectAward() { Grant("item", 1); }
    public void CrystalGrownUp() { Grant("crystal level", 1); }
    public void CrystalBreak() { Coins(1000); }
    public void GetVipItem1() { Grant("item", 1); }
    public void GetVipItem2() { Grant("item", 1); }
    public void ClickBuyGold() { Coins(1000); }
    public void PunchOut() { Coins(300); }

    /// <summary>
    /// Adds amount to the saved value of the reward (start when none is saved), saves and logs it.
    /// </summary>
    private void Grant(string what, float amount, float start = 0f, [CallerMemberName] string name = null)
    {
        string key = "REWARD_" + name;
        float value = PlayerPrefs.GetFloat(key, start) + amount;
        PlayerPrefs.SetFloat(key, value);
        PlayerPrefs.Save();
        Debug.Log("[RewardMgr] " + name + ": " + what + " " + amount.ToString("+0.##;-0.##") + ", now " + value);
    }

    private void Coins(double coins, [CallerMemberName] string name = null)
    {
        MyRoleMgr.instance.roleMoneyCoin += coins;
        Grant("coins", (float)coins, 0f, name);
    }
}
