using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldViewTests
{
    private static bool Active(string path)
    {
        return ReferHolder.World.transform.Find(path).gameObject.activeSelf;
    }

    private static string Text(string path)
    {
        return ReferHolder.World.transform.Find(path).GetComponent<Text>().text;
    }

    /// <summary>
    /// Sets the needs of the five worlds' two mines (world i's mines take needs[2i] and
    /// needs[2i+1]), each empty with room for 20.
    /// </summary>
    private static void SetMines(params int[] needs)
    {
        for (int i = 0; i < needs.Length; i++)
        {
            MineProxy mine = GameData.MgrIns.GetWorldUnlock(i / 2).mineList[i % 2];
            mine.needWorker = needs[i];
            mine.fragNumber = 0;
            mine.fragMaxNumber = 20;
        }
    }

    private static WorkerHouseInfo House()
    {
        return WorldMgr.Instance.GetInfo(0).WorkerHouseInfo;
    }

    [Fact]
    public void EnableArrowShowsTheArrowUnlessGMTest()
    {
        Game.Start();
        GlobalEventSystem.EventTrigger("EnableArrow", true);
        Assert.True(Active("Arrow"));
        PlayerPrefs.SetInt("GMTest", 1);
        GlobalEventSystem.EventTrigger("EnableArrow", false);
        PlayerPrefs.SetInt("GMTest", 0);
        Assert.True(Active("Arrow"));
        GlobalEventSystem.EventTrigger("EnableArrow", false);
        Assert.False(Active("Arrow"));
    }

    /// <summary>
    /// Either submit tip shows the sell tip; the dig arrow shows only when both are off; a fuben
    /// challenge or the first gold leaves them alone.
    /// </summary>
    [Fact]
    public void SubmitTipsShowTheSellTipAndHideTheDigArrow()
    {
        Game.Start();
        GameData.MgrIns.GetWorld().fubenChallenge = false;
        PlayerPrefs.SetInt("IsFirstGold", 0);
        GlobalEventSystem.EventTrigger("EnableSubmitTip", true, 0);
        Assert.True(Active("FX_Guide"));
        Assert.True(Active("MoneyTip2"));
        Assert.False(Active("Arrow"));
        GlobalEventSystem.EventTrigger("EnableSubmitTip", true, 1);
        GlobalEventSystem.EventTrigger("EnableSubmitTip", false, 0);
        Assert.False(Active("FX_Guide"));
        Assert.True(Active("FX_Guide2"));
        Assert.True(Active("MoneyTip2"));
        Assert.False(Active("Arrow"));
        GlobalEventSystem.EventTrigger("EnableSubmitTip", false, 1);
        Assert.False(Active("MoneyTip2"));
        Assert.True(Active("Arrow"));

        GameData.MgrIns.GetWorld().fubenChallenge = true;
        GlobalEventSystem.EventTrigger("EnableSubmitTip", true, 0);
        GameData.MgrIns.GetWorld().fubenChallenge = false;
        PlayerPrefs.SetInt("IsFirstGold", 1);
        GlobalEventSystem.EventTrigger("EnableSubmitTip", true, 1);
        PlayerPrefs.SetInt("IsFirstGold", 0);
        Assert.False(Active("FX_Guide"));
        Assert.False(Active("FX_Guide2"));
    }

    /// <summary>
    /// RefreshWorld 2 and 1 show and hide the park tip.
    /// </summary>
    [Fact]
    public void RefreshWorldShowsAndHidesTheParkTip()
    {
        Game.Start();
        GlobalEventSystem.EventTrigger("RefreshWorld", 2, FlyMoneyType.Product);
        Assert.True(Active("ParkTip"));
        Assert.False(Active("ParkTipUI"));
        GlobalEventSystem.EventTrigger("RefreshWorld", 1, FlyMoneyType.Product);
        Assert.False(Active("ParkTip"));
        Assert.True(Active("ParkTipUI"));
    }

    /// <summary>
    /// The house's tip names the cheapest mine that is not full, starting from the first lorry's
    /// (world 0's first mine); a full lorry line shows the second tip; a closed house changes
    /// nothing.
    /// </summary>
    [Fact]
    public void TipsPointAtTheCheapestMineNotFull()
    {
        Game.Start();
        bool open = House().IsUnlock;
        House().IsUnlock = true;
        GameData.MgrIns.GetSecondWorld().openLorry = false;
        SetMines(6, 7, 3, 4, 5, 9, 8, 9, 9, 9);
        GlobalEventSystem.EventTrigger("ProductCoinChange");
        Assert.Equal("3", Text("WorkerHouse/UpgradeTip"));
        Assert.Equal("3", Text("PlayerHouse/Tip1"));

        GameData.MgrIns.GetWorldUnlock(1).mineList[0].fragNumber = 20;
        House().IsUnlock = false;
        GlobalEventSystem.EventTrigger("ProductCoinChange");
        Assert.Equal("3", Text("WorkerHouse/UpgradeTip"));
        House().IsUnlock = true;
        GlobalEventSystem.EventTrigger("ProductCoinChange");
        Assert.Equal("5", Text("WorkerHouse/UpgradeTip"));
        Assert.Equal("5", Text("PlayerHouse/Tip1"));

        GameData.MgrIns.GetWorldUnlock(0).mineList[0].fragNumber = 20;
        GlobalEventSystem.EventTrigger("ProductCoinChange");
        Assert.Equal("", Text("WorkerHouse/UpgradeTip"));
        Assert.True(Active("PlayerHouse/Tip2"));
        House().IsUnlock = open;
    }

    /// <summary>
    /// The next worker to unlock is the second smallest need among the worlds' first mines not
    /// full, 999 when there is none.
    /// </summary>
    [Fact]
    public void NextWorkerIsTheSecondSmallestNeed()
    {
        Game.Start();
        SetMines(2, 9, 8, 9, 5, 9, 9, 9, 9, 9);
        GlobalEventSystem.EventTrigger("UpgradeSuccess", 0);
        Assert.Equal(5, GameData.MgrIns.GetWorker().nextUnlockWorker);
        GameData.MgrIns.GetWorldUnlock(2).mineList[0].fragNumber = 20;
        GlobalEventSystem.EventTrigger("UpgradeSuccess", 0);
        Assert.Equal(8, GameData.MgrIns.GetWorker().nextUnlockWorker);
        SetMines(4, 9, 4, 9, 4, 9, 4, 9, 4, 9);
        GlobalEventSystem.EventTrigger("UpgradeSuccess", 0);
        Assert.Equal(999, GameData.MgrIns.GetWorker().nextUnlockWorker);
    }

    [Fact]
    public void ClosestMineIsTheNearestNotCleared()
    {
        Game.Start();
        List<MineProxy> mines = new List<MineProxy>();
        GlobalEventSystem.EventTrigger("RefreshMine", true, mines);
        Transform mech = new GameObject("Mech").transform;
        mech.position = new Vector3(0f, 0f, 18f);
        Assert.Same(ReferHolder.World.transform.Find("Mountain/Mines/Mine1/MinePoint"), WorldViewMgr.Instance.GetClosestMine(mech));
        mines[1].mineStatus = MineStatus.Clear;
        Assert.Same(ReferHolder.World.transform.Find("Mountain/Mines/Mine0/MinePoint"), WorldViewMgr.Instance.GetClosestMine(mech));
        // Mine0 and Mine2 both 10 away: one of them.
        mech.position = new Vector3(0f, 0f, 20f);
        Assert.Matches("^Mine[02]$", WorldViewMgr.Instance.GetClosestMine(mech).parent.name);
        Object.Destroy(mech.gameObject);
    }
}
