/*
 * Tests WorldMgr state and the MsgID messages that change it. World() starts the game, makes a
 * world current, sets its line levels, puts curShowLine at the first line not given, and locks
 * every factory. The tests then send messages and check balances, unlocks, lorry numbers, timers,
 * world changes and income formulas against traced numbers. Saved state is checked through
 * PlayerPrefs strings that hold one comma-separated value per line or factory.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class WorldTests
{
    /// <summary>
    /// Makes world id the current one with the given line levels (the rest locked).
    /// </summary>
    private static WorldInfo World(int id, params int[] levels)
    {
        Game.Start();
        WorldMgr.Instance.CurWorldID = id;
        WorldInfo info = WorldMgr.Instance.GetInfo(id);
        for (int line = 0; line < WorldInfo.LINE_COUNT; line++)
        {
            // Lines past the given levels get 0, so World(0, 1, 1) gives 1, 1, 0 and so on.
            info.lineLvl[line] = line < levels.Length ? levels[line] : 0;
            // levelDic holds the same level as a ulong.
            info.levelDic[line] = (ulong)info.lineLvl[line];
        }
        // curShowLine is the number of levels given, which is the index of the first locked line.
        info.curShowLine = levels.Length;
        foreach (FactoryLineInfo factory in info.factoryLines)
        {
            factory.isUnLock = false;
        }
        return info;
    }

    [Fact]
    public void AddMoneyRaisesTheBalanceThatFactoryCreateSpends()
    {
        WorldInfo info = World(0, 1);
        // A fresh BigNumber; the assert after adding 500 expects exactly 500, so it starts at 0.
        MyRoleMgr.instance.roleMoneyCoin = new BigNumber();
        Msg.Send(MsgID.ADD_MONEY, (int)CurrencyType.ROLE_COIN, 500.0);
        Assert.Equal(500, PlayerMgr.Instance.GetCoinAmount());
        // The factories cost 100 and 1000: the first is built, then the second is out of reach.
        Msg.Send(MsgID.CHECK_FACTORY_CREATE);
        Msg.Send(MsgID.CHECK_FACTORY_CREATE);
        Assert.Equal(400, MyRoleMgr.instance.roleMoneyCoin.value);
        Assert.True(info.factoryLines[0].isUnLock);
        Assert.False(info.factoryLines[1].isUnLock);
        // 400 + 700 is 1100, and the second factory takes 1000, leaving 100; both factory flags
        // and the balance are then saved.
        Msg.Send(MsgID.ADD_MONEY, (int)CurrencyType.ROLE_COIN, 700.0);
        Msg.Send(MsgID.CHECK_FACTORY_CREATE);
        Assert.Equal(100, MyRoleMgr.instance.roleMoneyCoin.value);
        Assert.Equal("1,1", PlayerPrefs.GetString("World0_factory"));
        Assert.Equal("100", PlayerPrefs.GetString("RoleCoinBalance"));

        double diamonds = MyRoleMgr.instance.roleMoneyDiamond.value;
        Msg.Send(MsgID.ADD_MONEY, (int)CurrencyType.ROLE_DIAMOND, 0.1);
        // The expected sum adds 0.1 cast to float, so the amount is expected to pass through float
        // precision.
        Assert.Equal(diamonds + (float)0.1, MyRoleMgr.instance.roleMoneyDiamond.value);
        Assert.True(AchieveMgr.instance.progress[13] > 0);
    }

    [Fact]
    public void GmLineMessagesChangeWhatLineCountAndCashGainReadBack()
    {
        World(0, 1, 1);
        World(1, 1);
        // Two lines in world 0 and one in world 1 give 3, so the count spans worlds.
        Assert.Equal(3, WorldMgr.Instance.GetUnlockLineCount());
        // World 1: (10 * 1.5^line + 4002 * lvl * (configInt1 - 1) * 5) * 4001 * (1 + locked lines' meat 0.5 + 0.5)
        Assert.Equal(20, WorldMgr.Instance.GetCashGain(0));
        Msg.Send(MsgID.GM_UNLOCK_ONELINE, 1, 2);
        Assert.Equal(4, WorldMgr.Instance.GetUnlockLineCount());
        Msg.Send(MsgID.GM_MAX_ONE_LINE, 1, 0);
        Assert.Equal((10 + 2 * 10 * 25) * 2.0, WorldMgr.Instance.GetCashGain(0));
        Msg.Send(MsgID.GM_MAX_ALL_CURLINE_FACTORY, 1);
        Assert.Equal((15 + 2 * 10 * 25) * 2.0, WorldMgr.Instance.GetCashGain(1));
        Assert.Equal("10,10,1,0,0,0,0", PlayerPrefs.GetString("World1_lineLvl"));
        WorldMgr.Instance.CurWorldID = 0;
        Assert.Equal(1.0, WorldMgr.Instance.GetCashGain(1));
    }

    [Fact]
    public void LorryCapacityAddsFiveSpacesALevel()
    {
        WorldInfo info = World(0, 1);
        info.lorryCapacity[5] = 1;
        // Capacity level 1 gives 50 spaces; the two sends raise it to 3, and 50 + 5 * (3 - 1) is
        // 60.
        Assert.Equal(50, WorldMgr.Instance.GetLorrySpace(5));
        Msg.Send(MsgID.GM_LORRY_ADD_CAPACITY, 0, 5);
        Msg.Send(MsgID.GM_LORRY_ADD_CAPACITY, 0, 5);
        Assert.Equal(60, WorldMgr.Instance.GetLorrySpace(5));
        // An index of LINE_COUNT, one past the last line, reads as 50.
        Assert.Equal(50, WorldMgr.Instance.GetLorrySpace(WorldInfo.LINE_COUNT));
        Assert.Equal("3", PlayerPrefs.GetString("World0_capacity").Split(',')[5]);
    }

    [Fact]
    public void MountainMessagesStartLorriesOnceAndCountWaitsDown()
    {
        WorldInfo info = World(0, 1, 1, 1, 1, 1);
        Transform lorries = GameMgr.instance.world[0].lorryLines;
        int count = lorries.childCount;
        Msg.Send(MsgID.GM_UNLOCK_MOUNTAIN, 0, 2);
        Msg.Send(MsgID.GM_UNLOCK_MOUNTAIN, 0, 2);
        // The repeated unlock adds no second lorry.
        Assert.Equal(count + 1, lorries.childCount);
        Assert.False(info.mountainAvailable[2]);
        Game.Frames(70);
        // The mountain becomes available only after frames pass, here within 70.
        Assert.True(info.mountainAvailable[2]);
        // Each skip adds a truck while the line holds fewer than lorryMax (2).
        int skips = info.skipCount;
        for (int i = 0; i < 3; i++)
        {
            Msg.Send(MsgID.SKIP_UNLOCK_MOUNTAIN, 0, 4);
        }
        Assert.Equal(2, info.lorryCount_Dic[4]);
        // skipCount rises with each of the three skips, even after the truck count stops at 2.
        Assert.Equal(skips + 3, info.skipCount);

        info.mountainUnlockTime[3] = 100;
        info.lorryCanUnlock_Dic[3].show = info.lorryCanUnlock_Dic[1].show = false;
        Msg.Send(MsgID.LINE_DEC_UNLOCK_TIME, 0, 3);
        // One send takes 60 off, so 100 becomes 40; the next send would go below 0, is held at 0,
        // and shows the unlock.
        Assert.Equal(40, info.mountainUnlockTime[3]);
        Assert.False(info.lorryCanUnlock_Dic[3].show);
        Msg.Send(MsgID.LINE_DEC_UNLOCK_TIME, 0, 3);
        Assert.Equal(0, info.mountainUnlockTime[3]);
        Assert.True(info.lorryCanUnlock_Dic[3].show);
        info.mountainUnlockTime[1] = 100;
        Msg.Send(MsgID.LINE_DEC_UNLOCK_TIME, 0, 1);
        Assert.Equal(100, info.mountainUnlockTime[1]);
        info.mountainUnlockTime[1] = 2;
        Game.Frames(125);
        Assert.Equal(0, info.mountainUnlockTime[1]);
        Assert.True(info.lorryCanUnlock_Dic[1].show);

        info.lorryAvailable[0] = info.lorryAvailable[1] = 0;
        for (int i = 0; i < 4; i++)
        {
            Msg.Send(MsgID.MOUNTAIN_SET_1_TO_UNLOCK, 0, false);
        }
        Assert.Equal(info.maxLorry, info.lorryAvailable[0]);
        Assert.False(info.lorryLock[0]);
    }

    [Fact]
    public void ChangeWorldSavesTheIdAndEntersTheLastChosenWorldAfterFrames()
    {
        World(0, 1);
        Msg.Send(MsgID.CHANGE_WORLD, 1);
        // The id is saved and worldChanging set at once; the switch itself, seen in which world
        // root is active, finishes within 60 frames.
        Assert.Equal(1, SaveTool_Plain.GetInt("CurWorldID"));
        Assert.True(GameMgr.instance.worldChanging);
        Assert.True(WorldMgr.Instance.GetInfo(1).isUnlock);
        Game.Frames(60);
        Assert.False(GameMgr.instance.worldChanging);
        Assert.False(GameMgr.instance.world[0].lorryLines.parent.gameObject.activeSelf);
        Assert.True(GameMgr.instance.world[1].lorryLines.parent.gameObject.activeSelf);

        // Back to world 0: the live nuggets are recycled; the change to 1 sent just before is cancelled.
        Product_Nugget nugget = new GameObject("Nugget").AddComponent<Product_Nugget>();
        GameMgr.instance.curIngots.Add(nugget);
        Msg.Send(MsgID.CHANGE_WORLD, 1);
        // Only the last of the two sends takes effect; curIngots is emptied and the nugget
        // deactivated right away.
        Msg.Send(MsgID.CHANGE_WORLD, 0);
        Assert.Empty(GameMgr.instance.curIngots);
        Assert.False(nugget.gameObject.activeSelf);
        string log = Game.FramesLog(60);
        Assert.DoesNotContain("entered world 1", log);
        Assert.Equal(0, WorldMgr.Instance.CurWorldID);
        Assert.True(GameMgr.instance.world[0].lorryLines.parent.gameObject.activeSelf);
        Assert.False(GameMgr.instance.world[1].lorryLines.parent.gameObject.activeSelf);
    }

    [Fact]
    public void SkipCostIsFreeForTheFirstFiveLines()
    {
        World(0, 1, 1);
        // Two open lines leave curShowLine at 2, so skipping is free.
        Assert.Equal(0, WorldMgr.Instance.GetMountainSkipCost());
        // Three open lines, then curShowLine 3 at the first locked one: six, one past five.
        World(0, 1, 1, 1);
        Assert.Equal(60.0 * 5 * 1 / 10, WorldMgr.Instance.GetMountainSkipCost());
    }

    [Fact]
    public void IncomeCountsLineZeroRatioTimes()
    {
        WorldInfo info = World(1, 1, 2);
        // Cash gains 20 and 70, coin gains 24 and 42; both delays 5.
        double[] cash = { 70 / 5.0, 90 / 5.0, 130 / 5.0 };
        double[] coin = { 42 / 5.0, 66 / 5.0, 114 / 5.0 };
        int[] ratios = { 0, 1, 3 };
        for (int i = 0; i < ratios.Length; i++)
        {
            info.mountainRatio = info.factoryRatio = ratios[i];
            Assert.Equal(cash[i], WorldMgr.Instance.GetCashIncome(), 9);
            Assert.Equal(coin[i], WorldMgr.Instance.GetCoinIncome(), 9);
        }
        WorldMgr.Instance.CurWorldID = 0;
    }

    [Fact]
    public void ProductCoinGainStepsItsBonusAtLevels30And50And80()
    {
        WorldInfo info = World(0, 1);
        Dictionary<string, LevelData> rows = LevelMgr.instance.config2;
        foreach (string key in new[] { "29", "30", "50", "80" })
        {
            // totalProb 25 makes the totalProb / 25 factor 1.
            rows[key] = new LevelData { totalProb = 25 };
        }
        double Gain(int lvl)
        {
            info.lineLvl[0] = lvl;
            return WorldMgr.Instance.GetProductCoinGain(0);
        }
        // 4200 * (4100 + 4300 * lvl + 4100 * floor(lvl / 3)) * (totalProb / 25) * bonus
        Assert.Equal(10 + 58 + 90, Gain(29), 9);
        // The bonus is 1.1 from level 30, 1.3 from 50 and 1.6 from 80; level 29 has none.
        Assert.Equal((10 + 60 + 100) * 1.1, Gain(30), 9);
        Assert.Equal((10 + 100 + 160) * 1.3, Gain(50), 9);
        Assert.Equal((10 + 160 + 260) * 1.6, Gain(80), 9);
        rows["29"].totalProb = 24;
        // 24 / 25 gives a gain of 0, so the factor is taken as a whole number; 50 / 25 below
        // doubles it.
        Assert.Equal(0, Gain(29));
        // Line 0 reads the row 100 above when the base row is of world 2 or higher.
        rows["29"].worldID = 2;
        rows["129"] = new LevelData { totalProb = 50 };
        Assert.Equal((10 + 58 + 90) * 2, Gain(29), 9);
        // Rows added to the shared config are removed, so later code reads it unchanged.
        foreach (string key in new[] { "29", "30", "50", "80", "129" })
        {
            rows.Remove(key);
        }

        World(1, 14);
        LevelMgr.instance.config1["24"] = new LevelData { totalProb = 25 };
        // World 1 divides the level by 2 first: floor(7 / 3) = 2.
        Assert.Equal(10 + 28 + 20, WorldMgr.Instance.GetProductCoinGain(0), 9);
        LevelMgr.instance.config1.Remove("24");
        WorldMgr.Instance.CurWorldID = 0;
    }

    [Fact]
    public void LorryFiguresReadTheLinesIngotsAndGrid()
    {
        WorldInfo info = World(0, 1, 1);
        // Line 3 parks at column 1, row 1; the third item sits 2 * 0.09 higher.
        Vector3 pos = WorldMgr.Instance.GetLorryProductionPos(3, 2);
        Assert.Equal(-(0.6f + 1.5f * 0.4179f), pos.x, 4);
        Assert.Equal(2f - (0.45f + 1.5f * 0.3126f) + 0.18f, pos.y, 4);
        info.ingotPerShow[0] = new[] { 0, 0 };
        info.ingotPerShow[1] = new[] { 2, 3 };
        // The count sums both entries of ingotPerShow[1]: 2 + 3.
        Assert.Equal(5, WorldMgr.Instance.GetLorryCount(1));

        info.mountainAvailable[0] = info.mountainAvailable[1] = false;
        // With no mountain available there is no line to collect from, so the result is -1.
        Assert.Equal(-1, WorldMgr.Instance.GetCanCollectLine());
        info.mountainAvailable[0] = true;
        Assert.Equal(0, WorldMgr.Instance.GetCanCollectLine());
        info.mountainAvailable[1] = true;
        info.ingotPerShow[1] = new[] { 0, 0 };
        Assert.Equal(1, WorldMgr.Instance.GetCanCollectLine());
        info.ingotPerShow[0] = new[] { 1, 0 };
        Assert.Equal(0, WorldMgr.Instance.GetCanCollectLine());
        Assert.True(WorldMgr.Instance.CheckCanSubmit(0));
        Assert.False(WorldMgr.Instance.CheckCanSubmit(1));
    }

    [Fact]
    public void AdRewardsAddTheWorldsIncomeToTheBalance()
    {
        WorldInfo info = World(0, 1, 1);
        info.mountainRatio = info.factoryRatio = 1;
        MyRoleMgr.instance.roleMoneyCoin = new BigNumber();
        GlobalEventSystem.EventTrigger("UseAD", Hotfix.UseADType.StoreMoney);
        // Ten minutes of a coin income of 9.6 a second.
        Assert.Equal(5760, MyRoleMgr.instance.roleMoneyCoin.value, 9);
        GlobalEventSystem.EventTrigger("UseAD", Hotfix.UseADType.TimeMachine);
        // TimeMachine adds 0.4 * 3600, which is 1440, on top of the 5760.
        Assert.Equal(5760 + 0.4 * 3600, MyRoleMgr.instance.roleMoneyCoin.value, 9);
    }
}
