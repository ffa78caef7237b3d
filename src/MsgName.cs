/// <summary>
/// Player messages sent through MsgMgr.Instance.
/// </summary>
public enum MsgName
{
    /// <summary>
    /// Values count up from 0 in this order, so inserting a name shifts every later value, and
    /// anything kept as a number would then mean a different message.
    /// </summary>
    UnlockMining,
    RefreshMine,
    RefreshGoldenUI,
    EnableGolden,
    ResetData,
    ResetPlayerTriggerType,
    RemoveDigFrag,
    ContinueCollect,
    CheckContinueSubmit,
    UseAD,
    StopMove,
    RefreshWorld,
    AddManCapacity,
    ContinuePay,
    ParkCar,
    RefreshData,
    AddCarCapacity,
    FinishDig,
    GetOnCar,
    SetCountCar,
    ShowContinueTip,
    StartSubmit,
    SubmitFinish,
}
