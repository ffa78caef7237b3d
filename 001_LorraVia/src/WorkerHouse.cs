using System;
using UnityEngine;

/// <summary>
/// The worker house of a world: a room that unlocks after its countdown, then for coins.
/// </summary>
public class WorkerHouseInfo : UpgradeHouseInfo
{
    protected override double UNLOCK_COST { get { throw new NotImplementedException(); } }

    protected override string TAG_STRING { get { throw new NotImplementedException(); } }
}

public class WorkerHouseView : UpgradeHouseView
{
    public Transform TargetPoint;
    public Transform workerPoint;

    public void SetData(WorldView worldView, Transform root, WorkerHouseInfo houseInfo) { throw new NotImplementedException(); }
    public void InitView() { throw new NotImplementedException(); }
    public bool IsOpen() { throw new NotImplementedException(); }
    public void SetTip1(MineProxy mine) { throw new NotImplementedException(); }
    public void SetTip2(bool enable) { throw new NotImplementedException(); }
}
