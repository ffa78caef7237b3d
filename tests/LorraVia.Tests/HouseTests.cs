using UnityEngine;
using Xunit;

public class HouseTests
{
    /// <summary>
    /// The world's worker house counts down with game time (saving what is left), then asks for
    /// coins and stays locked while they are short, then unlocks by itself once the balance
    /// reaches its cost: the cost is spent and the unlock saved.
    /// </summary>
    [Fact]
    public void HouseUnlocksAfterItsCountdownForCoins()
    {
        Game.Start();
        // The world whose house the world's view shows (the view stays with the start's world).
        WorldInfo world = ConfigHelper.Instance.GetWorldInfo(0);
        world = world.WorkerHouseInfo.refreshUnlock != null ? world : ConfigHelper.Instance.GetWorldInfo(1);
        Transform house = ReferHolder.World.transform.Find(world.WorkerHousePath);
        UnityEngine.UI.Text cost = house.Find("Lock/TxtCost").GetComponent<UnityEngine.UI.Text>();
        world.WorkerHouseInfo.IsUnlock = false;
        world.WorkerHouseInfo.UnlockLeft = 1.5;
        PlayerPrefs.DeleteKey("WORKER_HOUSE_IS_UNLOCK_" + world.id);
        MyRoleMgr.instance.roleMoneyCoin = new BigNumber { value = 10 };
        Game.Frames(1);
        Assert.Equal("0:02", cost.text);
        Assert.True(house.Find("Lock").gameObject.activeSelf);

        Game.Frames(90);
        Assert.Equal(0f, PlayerPrefs.GetFloat("WORKER_HOUSE_UNLOCK_LEFT_" + world.id, -1f));
        Assert.Equal("10/60", cost.text);
        Assert.False(world.WorkerHouseInfo.IsUnlock);

        MyRoleMgr.instance.roleMoneyCoin = new BigNumber { value = 100 };
        Game.Frames(1);
        Assert.True(house.Find("Unlock").gameObject.activeSelf);
        Assert.False(house.Find("Lock").gameObject.activeSelf);
        Assert.Equal(40, MyRoleMgr.instance.roleMoneyCoin.value);
        Assert.Equal(1, PlayerPrefs.GetInt("WORKER_HOUSE_IS_UNLOCK_" + world.id));
    }
}
