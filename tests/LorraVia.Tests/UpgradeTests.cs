/*
 * Exercises upgrade slots both through the upgrade window and directly through UpgradeInfo. The
 * helpers open the window with the first three config slots of the current world reset to level 0
 * and a chosen coin balance, click item buttons by path, and read each item's level label. Slot()
 * builds an UpgradeInfo over a fixed three-level row, so cost rounding and the maximum level are
 * tested apart from config data.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UpgradeTests
{
    /// <summary>
    /// A per-world key; for example, slot 2 in world 0 is UPGRADE_LEVEL_2_0. Levels are written
    /// through WorldMgr.SetInt and read back through PlayerPrefs.GetInt under the same key.
    /// </summary>
    private static string LevelKey(int index) => "UPGRADE_LEVEL_" + index + "_" + WorldMgr.Instance.GetWorldId();

    private static Transform Item(int index)
    {
        return WindowManager.Instance.CreateWindow("UpgradeWindow").transform.Find("Content/List/Item" + index);
    }

    private static void Click(Transform parent, string path)
    {
        parent.Find(path).GetComponent<Button>().onClick.Invoke();
    }

    private static string Level(int index)
    {
        return Item(index).Find("txtLevel").GetComponent<Text>().text;
    }

    /// <summary>
    /// The first three slots of the current world back at level 0, the coins set, and the window
    /// open.
    /// </summary>
    private static void OpenAtLevelZero(double coins)
    {
        Game.Start();
        SetCoins(coins);
        // The window is closed before the levels are reset and reopened afterwards, so it shows
        // the reset levels.
        WindowManager.Instance.CloseWindow("UpgradeWindow");
        foreach (RefUpgrade row in RefUpgrade.cacheMap.Values.Take(3))
            WorldMgr.Instance.SetInt(LevelKey(row.Index), 0);
        WindowManager.Instance.OpenWindow("UpgradeWindow");
    }

    private static void SetCoins(double coins)
    {
        MyRoleMgr.instance.roleMoneyCoin = new BigNumber { value = coins };
    }

    /// <summary>
    /// A slot of the current world over a row of three levels (the last is the maximum).
    /// </summary>
    private static UpgradeInfo Slot()
    {
        // Slot 0's saved level is cleared first, so the new UpgradeInfo starts at level 0.
        WorldMgr.Instance.SetInt(LevelKey(0), 0);
        // Three execute values mean levels 0 to 2, with 2 the maximum; cost[0] is 100.2, which
        // GetCost rounds up.
        RefUpgrade row = new RefUpgrade { cost = new[] { 100.2, 200, 300 }, executeValue = new[] { 0f, 1f, 2f }, roomType = 1, unlockTag = "ROOM_1" };
        return new UpgradeInfo(WorldMgr.Instance.GetWorldId(), row);
    }

    [Fact]
    public void BuyButtonRaisesTheSlotShowsItsLevelAndShowsOnlyMaxAtTheLastLevel()
    {
        RefUpgrade row = RefUpgrade.cacheMap.Values.First();
        OpenAtLevelZero(5000);
        Transform item = Item(0);

        Click(item, "btnBuy");

        Assert.Equal(5000 - row.cost[0], PlayerMgr.Instance.GetCoinAmount());
        Assert.Equal(1, PlayerPrefs.GetInt(LevelKey(row.Index)));
        // The label format is Lv <level>(<executeValue[level] floored>), here for level 1.
        Assert.Equal("Lv 1(" + Mathf.FloorToInt(row.executeValue[1]) + ")", Level(0));

        WindowManager.Instance.CloseWindow("UpgradeWindow");
        // Length - 1 is the last level, at which only the Max button may show.
        WorldMgr.Instance.SetInt(LevelKey(row.Index), row.executeValue.Length - 1);
        WindowManager.Instance.OpenWindow("UpgradeWindow");
        Assert.True(item.Find("btnMax").gameObject.activeSelf);
        Assert.False(item.Find("btnBuy").gameObject.activeSelf);
        Assert.False(item.Find("btnAD").gameObject.activeSelf);
        WindowManager.Instance.CloseWindow("UpgradeWindow");
    }

    [Fact]
    public void EachSlotKeepsItsOwnLevel()
    {
        OpenAtLevelZero(5000);
        Click(Item(0), "btnBuy");
        Click(Item(0), "btnBuy");
        Click(Item(1), "btnBuy");
        WindowManager.Instance.CloseWindow("UpgradeWindow");
        // Reopening reads the levels back: slots 0 and 1 keep separate counts of 2 and 1, and slot
        // 2 stays at 0.
        WindowManager.Instance.OpenWindow("UpgradeWindow");

        Assert.StartsWith("Lv 2(", Level(0));
        Assert.StartsWith("Lv 1(", Level(1));
        Assert.StartsWith("Lv 0(", Level(2));
        WindowManager.Instance.CloseWindow("UpgradeWindow");
    }

    [Fact]
    public void AdButtonUpgradesItsSlotFreeOnceTheWatchedAdHasPaid()
    {
        OpenAtLevelZero(5000);
        Transform watchAD = WindowManager.Instance.CreateWindow("WindowWatchAD").transform;
        // An open worker house takes no coins while the frames run.
        WorkerHouseInfo house = WorldMgr.Instance.GetInfo(0).WorkerHouseInfo;
        bool open = house.IsUnlock;
        house.IsUnlock = true;

        Click(Item(0), "btnAD");
        Assert.True(watchAD.gameObject.activeSelf);
        Click(watchAD, "Content/BtnWatch");
        // Forty frames let the watched ad pay out; the slot then gains a level while the coins
        // stay at 5000.
        Game.Frames(40);
        Assert.False(watchAD.gameObject.activeSelf);
        Assert.StartsWith("Lv 1(", Level(0));
        Assert.StartsWith("Lv 0(", Level(1));
        Assert.Equal(5000, PlayerMgr.Instance.GetCoinAmount());
        house.IsUnlock = open;

        // Closed without watching: nothing is granted.
        Click(Item(0), "btnAD");
        // Closing the ad window instead of watching leaves slot 0 at level 1.
        Click(watchAD, "Content/BtnClose");
        Game.Frames(40);
        Assert.StartsWith("Lv 1(", Level(0));
        WindowManager.Instance.CloseWindow("UpgradeWindow");
    }

    [Fact]
    public void ShortOfTheRoundedUpCostOpensMinBux()
    {
        Game.Start();
        UpgradeInfo slot = Slot();
        SetCoins(100);
        // Closed first, so activeSelf at the end reflects only this failed upgrade.
        WindowManager.Instance.CloseWindow("WindowMinBux");

        // 100.2 is rounded up to 101, so 100 coins are short.
        Assert.Equal(101, slot.GetCost());
        Assert.False(slot.CheckCanUpgrade());
        // Upgrade with too few coins keeps both the level and the coins, and opens WindowMinBux
        // instead.
        slot.Upgrade();
        Assert.Equal(0, slot.Level);
        Assert.Equal(100, PlayerMgr.Instance.GetCoinAmount());
        Assert.True(WindowManager.Instance.CreateWindow("WindowMinBux").activeSelf);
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
        // The key still reads 0, so neither setting Level directly nor the refused upgrades saved
        // a level.
        Assert.Equal(0, PlayerPrefs.GetInt(LevelKey(0)));
    }
}
