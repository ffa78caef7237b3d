using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UpgradeTests
{
    private static string LevelKey => "UPGRADE_LEVEL_" + WorldMgr.Instance.GetWorldId();

    private static void SetCoins(double coins)
    {
        MyRoleMgr.instance.roleMoneyCoin = new BigNumber { value = coins };
    }

    /// <summary>
    /// A slot of the current world over a row of three levels (the last is the maximum).
    /// </summary>
    private static UpgradeInfo Slot()
    {
        WorldMgr.Instance.SetInt(LevelKey, 0);
        RefUpgrade row = new RefUpgrade { cost = new[] { 100.2, 200, 300 }, executeValue = new[] { 0f, 1f, 2f }, roomType = 1, unlockTag = "ROOM_1" };
        return new UpgradeInfo(WorldMgr.Instance.GetWorldId(), row);
    }

    [Fact]
    public void BuyButtonRaisesTheSlotShowsItsLevelAndShowsOnlyMaxAtTheLastLevel()
    {
        Game.Start();
        RefUpgrade row = RefUpgrade.cacheMap.Values.First();
        WorldMgr.Instance.SetInt(LevelKey, 0);
        SetCoins(5000);
        WindowManager.Instance.OpenWindow("UpgradeWindow");
        Transform item = WindowManager.Instance.CreateWindow("UpgradeWindow").transform.Find("Content/List/Item0");

        item.Find("btnBuy").GetComponent<Button>().onClick.Invoke();

        Assert.Equal(5000 - row.cost[0], PlayerMgr.Instance.GetCoinAmount());
        Assert.Equal(1, PlayerPrefs.GetInt(LevelKey));
        Assert.Equal("Lv 1(" + Mathf.FloorToInt(row.executeValue[1]) + ")", item.Find("txtLevel").GetComponent<Text>().text);

        WindowManager.Instance.CloseWindow("UpgradeWindow");
        WorldMgr.Instance.SetInt(LevelKey, row.executeValue.Length - 1);
        WindowManager.Instance.OpenWindow("UpgradeWindow");
        Assert.True(item.Find("btnMax").gameObject.activeSelf);
        Assert.False(item.Find("btnBuy").gameObject.activeSelf);
        Assert.False(item.Find("btnAD").gameObject.activeSelf);
        WindowManager.Instance.CloseWindow("UpgradeWindow");
    }

    [Fact]
    public void PaidUpgradeSpendsTheRoundedUpCostShortOpensMinBuxFreeSpendsNothing()
    {
        Game.Start();
        UpgradeInfo slot = Slot();
        SetCoins(250);
        WindowManager.Instance.CloseWindow("WindowMinBux");

        Assert.Equal(101, slot.GetCost());
        slot.Upgrade();
        Assert.Equal(1, slot.Level);
        Assert.Equal(149, PlayerMgr.Instance.GetCoinAmount());
        Assert.Equal(1, PlayerPrefs.GetInt(LevelKey));

        Assert.False(slot.CheckCanUpgrade());
        slot.Upgrade();
        Assert.Equal(1, slot.Level);
        Assert.Equal(149, PlayerMgr.Instance.GetCoinAmount());
        Assert.True(WindowManager.Instance.CreateWindow("WindowMinBux").activeSelf);

        slot.Upgrade(true);
        Assert.Equal(2, slot.Level);
        Assert.Equal(149, PlayerMgr.Instance.GetCoinAmount());
        Assert.Equal(2, PlayerPrefs.GetInt(LevelKey));
    }

    [Fact]
    public void TheLastExecuteValueIsTheMaximumLevel()
    {
        Game.Start();
        UpgradeInfo slot = Slot();
        SetCoins(1000);
        slot.Level = 1;
        Assert.False(slot.CheckMax());

        slot.Level = 2;
        Assert.True(slot.CheckMax());
        slot.Upgrade();
        slot.Upgrade(true);
        Assert.Equal(2, slot.Level);
        Assert.Equal(1000, PlayerMgr.Instance.GetCoinAmount());
        Assert.Equal(0, PlayerPrefs.GetInt(LevelKey));
    }
}
