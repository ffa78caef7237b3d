using Hotfix;
using UnityEngine;
using Xunit;

public class RewardTests
{
    /// <summary>
    /// One UseAD reward through the world view's handler: a speed reward raises its saved
    /// multiplier, a coin reward adds to the one coin balance and to its saved total.
    /// </summary>
    [Fact]
    public void UseADRewardChangesTheStateItNames()
    {
        Game.Start();
        float speed = PlayerPrefs.GetFloat("REWARD_DigGreenSpeed", 1f);
        GlobalEventSystem.EventTrigger("UseAD", UseADType.DigGreenSpeed);
        Assert.Equal(speed + 0.5f, PlayerPrefs.GetFloat("REWARD_DigGreenSpeed"));

        double coins = MyRoleMgr.instance.roleMoneyCoin.value;
        float granted = PlayerPrefs.GetFloat("REWARD_ClickBuyGold");
        GlobalEventSystem.EventTrigger("UseAD", UseADType.ClickBuyGold);
        Assert.Equal(coins + 1000, MyRoleMgr.instance.roleMoneyCoin.value);
        Assert.Equal(granted + 1000, PlayerPrefs.GetFloat("REWARD_ClickBuyGold"));
    }
}
