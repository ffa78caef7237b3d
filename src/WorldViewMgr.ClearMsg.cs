/*
 * Detaches this WorldViewMgr's handlers from GlobalEventSystem by event name, with one RemoveEvent
 * call per registration and each handler passed as an Action<object[]>.
 */
using System;

public partial class WorldViewMgr
{
    /// <summary>
    /// Removes what InitMsg registers, EnableArrow twice as it is added twice.
    /// </summary>
    private void ClearMsg()
    {
        // Each call wraps the handler in a new Action. In .NET, delegates over the same target and
        // method compare equal, so a new wrapper can name the one registered earlier.
        GlobalEventSystem.RemoveEvent("EnableArrowDig", new Action<object[]>(this.EnableArrowDig));
        // UpgradeWindow also listens to UpgradeSuccess. This call names this instance's own
        // method, so it detaches only the manager's handler.
        GlobalEventSystem.RemoveEvent("UpgradeSuccess", new Action<object[]>(this.UpgradeSuccess));
        GlobalEventSystem.RemoveEvent("ProductCoinChange", new Action<object[]>(this.ProductCoinChange));
        GlobalEventSystem.RemoveEvent("EnableArrow", new Action<object[]>(this.EnableArrow));
        GlobalEventSystem.RemoveEvent("RefreshWorld", new Action<object[]>(this.RefreshWorld));
        GlobalEventSystem.RemoveEvent("RefreshMine", new Action<object[]>(this.RefreshMine));
        GlobalEventSystem.RemoveEvent("EnableLorryGain", new Action<object[]>(this.EnableLorryGain));
        GlobalEventSystem.RemoveEvent("EnableCollect", new Action<object[]>(this.EnableCollect));
        GlobalEventSystem.RemoveEvent("EnableFactoryUpgrade", new Action<object[]>(this.EnableFactoryUpgrade));
        GlobalEventSystem.RemoveEvent("MinerSubmit", new Action<object[]>(this.MinerSubmit));
        GlobalEventSystem.RemoveEvent("EnableADs", new Action<object[]>(this.EnableADs));
        GlobalEventSystem.RemoveEvent("ResetMiner", new Action<object[]>(this.ResetMiner));
        GlobalEventSystem.RemoveEvent("RemoveDigFrag", new Action<object[]>(this.RemoveDigFrag));
        GlobalEventSystem.RemoveEvent("UnlockLorry", new Action<object[]>(this.UnlockLorry));
        GlobalEventSystem.RemoveEvent("CheckConveyorAnim2", new Action<object[]>(this.CheckConveyorAnim2));
        GlobalEventSystem.RemoveEvent("SetLine6ToWait", new Action<object[]>(this.SetLine6ToWait));
        GlobalEventSystem.RemoveEvent("EnableSubmitTip", new Action<object[]>(this.EnableSubmitTip));
        GlobalEventSystem.RemoveEvent("UseAD", new Action<object[]>(this.UseAD));
        GlobalEventSystem.RemoveEvent("EnableMachineFX", new Action<object[]>(this.EnableMachineFX));
        GlobalEventSystem.RemoveEvent("EnableArrow", new Action<object[]>(this.EnableArrow));
        // this.GetOnCar is the manager's object[] handler, which is a different method from
        // WorldView.GetOnCar(GameObject, int, bool).
        GlobalEventSystem.RemoveEvent("GetOnCar", new Action<object[]>(this.GetOnCar));
    }
}
