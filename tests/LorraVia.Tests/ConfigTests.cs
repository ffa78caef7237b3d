/*
 * Checks that Game.Start fills the Ref tables and the config settings with the test data's values,
 * and that looking up an absent id returns null and logs the table name and id.
 */
using Xunit;

public class ConfigTests
{
    [Fact]
    public void StartLoadsEachTableAndTheSettings()
    {
        Game.Start();
        Assert.Equal(BoostType.Boost_x4, RefBoost.GetRef(2).BoostType);
        Assert.Equal(4f, RefBoost.GetRef(2).Multiple);
        Assert.Equal(1, RefFloor.GetRef(3).WorldID);
        Assert.Equal(RewardType.Golden, RefSpin.GetRef(3).RewardType);
        RefUpgrade upgrade = RefUpgrade.GetRef(2);
        Assert.Equal(UsingType.Car, upgrade.UsingType);
        // Eleven entries, so index 10 is the last level's value and cost.
        Assert.Equal(11, upgrade.executeValue.Length);
        Assert.Equal(30f, upgrade.executeValue[10]);
        Assert.Equal(2200d, upgrade.cost[10]);
        Assert.Equal(TableTag.NONE, upgrade.tag);
        Assert.Equal("Gold", RefWorld.GetRef(1).Name);
        Assert.Equal(2, RefBase.config.Count);
        Assert.Equal("20", PlayerConfig.configInfos["AD_GOLDEN_DURATION"]);
    }

    [Fact]
    public void MissingIdLogsAndGivesNull()
    {
        Game.Start();
        // Game.Log captures the console output of the lookups, which is where the failure messages
        // appear.
        string log = Game.Log(() =>
        {
            Assert.Null(RefFloor.GetRef(999));
            Assert.Null(RefWorld.GetRef(998));
        });
        Assert.Contains("[RefFloor]获取ref失败, 没有这个id:  999", log);
        Assert.Contains("[RefWorld]获取ref失败, 没有这个id:  998", log);
    }
}
