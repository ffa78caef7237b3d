using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The sub-views of a world view, each bound to its node of the world's view.
/// </summary>
public class FactoryView
{
    public GameObject shichangTop;
    public GameObject shichangMid;
    public GameObject shichangEnd;
    public Transform subasSubmitPoint;
    public Transform factoryEnd;

    public void SetData(Transform root, FactoryInfo info) { throw new NotImplementedException(); }
    public void InitView() { throw new NotImplementedException(); }
    public void EnableConveyor(bool enable) { throw new NotImplementedException(); }
    public void EnableProduct(bool enable) { throw new NotImplementedException(); }
    public void EnableWorkerProgress(bool enable) { throw new NotImplementedException(); }
    public void EnableFactoryUpgrade() { throw new NotImplementedException(); }
    public void EnableCollect(bool enable) { throw new NotImplementedException(); }
    public void EnableMachineFX() { throw new NotImplementedException(); }
    public void SetLine6ToWait() { throw new NotImplementedException(); }
    public void CheckConveyorAnim2() { throw new NotImplementedException(); }
    public List<FloorView> GetAllFloor() { throw new NotImplementedException(); }
    public FloorView GetFloor(int index) { throw new NotImplementedException(); }
}

public class FactoryInfo
{
    public int id;
}

public class PlayerHouseView
{
    public Transform TargetPoint;

    public void SetData(Transform root) { throw new NotImplementedException(); }
    public void InitView() { throw new NotImplementedException(); }
    public void EnableADs() { throw new NotImplementedException(); }
    public void SetState(VehicleState state) { throw new NotImplementedException(); }
    public void SetTip1(MineProxy mine) { throw new NotImplementedException(); }
    public void SetTip2(bool enable) { throw new NotImplementedException(); }
    public void RefreshCapacity(MineFragProxy frag) { throw new NotImplementedException(); }
}

public class CarHouseView
{
    public Transform LorryPoint;

    public void SetData(Transform root) { throw new NotImplementedException(); }
    public void InitView() { throw new NotImplementedException(); }
    public void EnableLorseLight(bool enable) { throw new NotImplementedException(); }
    public void ResetCar() { throw new NotImplementedException(); }
}

public class LorryView
{
    public Transform LorryPoint;
    public Transform MoneyGainPoint;
    public MineProxy MinerLine;

    public void SetData(Transform root) { throw new NotImplementedException(); }
    public void InitView() { throw new NotImplementedException(); }
    public void EnableLightx(bool enable) { throw new NotImplementedException(); }
    public int GetCurCount() { throw new NotImplementedException(); }
}

public class SecLorryView
{
    public Transform LorryPoint1;
    public List<MineProxy> MinerLine;

    public void SetData(Transform root) { throw new NotImplementedException(); }
    public void InitView() { throw new NotImplementedException(); }
    public void Update() { throw new NotImplementedException(); }
    public void SetLine1Count(int count) { throw new NotImplementedException(); }
    public void EnableLorryLight(bool enable) { throw new NotImplementedException(); }
    public int GetLorry1Count() { throw new NotImplementedException(); }
    public int GetLorry2Count() { throw new NotImplementedException(); }
}

public class SecLorryAsset
{
    public void LoadInstance(out GameObject go, Action loaded) { throw new NotImplementedException(); }
}

public class MountainView
{
    public void SetData(Transform root, MountainInfo info) { throw new NotImplementedException(); }
    public void SetData() { throw new NotImplementedException(); }
    public void InitView() { throw new NotImplementedException(); }
    public void EnableMountainReward(bool enable) { throw new NotImplementedException(); }
}

public class MountainInfo
{
}

public class MinerView
{
    public Transform PutPoint;

    public void SetData(Transform root, MinerInfo info) { throw new NotImplementedException(); }
    public void InitView() { throw new NotImplementedException(); }
    public void Update() { throw new NotImplementedException(); }
    public void Submit() { throw new NotImplementedException(); }
}

public class MinerInfo
{
}

public enum VehicleState
{
    Home,
}
