using System;
using System.Collections.Generic;
using Entitys.Workers;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A sub-view of a world view, bound to its node of the world's view: it shows, hides and writes
/// the children of that node by name.
/// </summary>
public class SubView
{
    protected Transform root;

    protected void Show(string name, bool active)
    {
        root.Find(name).gameObject.SetActive(active);
    }

    protected void Write(string name, object value)
    {
        root.Find(name).GetComponent<Text>().text = value.ToString();
    }
}

public class FactoryView : SubView
{
    public GameObject shichangTop;
    public GameObject shichangMid;
    public GameObject shichangEnd;
    public Transform subasSubmitPoint;
    public Transform factoryEnd;
    private List<FloorView> floors;

    /// <summary>
    /// Binds the factory's nodes and each line's FloorView: its Unlock, Upgrade and Collect
    /// nodes, its WorkerProxy and a FactoryInfo holding the line's index.
    /// </summary>
    public void SetData(Transform root, FactoryInfo info)
    {
        this.root = root;
        shichangTop = root.Find("ShichangTop")?.gameObject;
        shichangMid = root.Find("ShichangMid")?.gameObject;
        shichangEnd = root.Find("ShichangEnd")?.gameObject;
        subasSubmitPoint = root.Find("SubasSubmitPoint");
        factoryEnd = root.Find("FactoryEnd");
        floors = new List<FloorView>(root.GetComponentsInChildren<FloorView>(true));
        for (int i = 0; i < floors.Count; i++)
        {
            FloorView floor = floors[i];
            floor.unlockObj = floor.transform.Find("Unlock").gameObject;
            floor.upgradeObj = floor.transform.Find("Upgrade").gameObject;
            floor.collectObj = floor.transform.Find("Collect").gameObject;
            floor.worker = floor.GetComponent<WorkerProxy>();
            floor.factoryInfo = new FactoryInfo { id = i };
        }
    }

    public void InitView()
    {
        EnableCollect(false);
        Show("Upgrade", false);
    }

    public void EnableConveyor(bool enable) { Show("Conveyor", enable); }
    public void EnableProduct(bool enable) { Show("Product", enable); }
    public void EnableWorkerProgress(bool enable) { Show("WorkerProgress", enable); }
    public void EnableFactoryUpgrade() { Show("Upgrade", true); }
    public void EnableCollect(bool enable) { Show("Collect", enable); }
    public void EnableMachineFX() { Show("MachineFX", true); }

    /// <summary>
    /// Line 6 waits to be collected.
    /// </summary>
    public void SetLine6ToWait() { floors[6].collectObj.SetActive(true); }

    /// <summary>
    /// The second conveyor runs while the first one does.
    /// </summary>
    public void CheckConveyorAnim2() { Show("Conveyor2", root.Find("Conveyor").gameObject.activeSelf); }

    public List<FloorView> GetAllFloor() { return floors; }
    public FloorView GetFloor(int index) { return floors[index]; }
}

public class FactoryInfo
{
    public int id;
}

/// <summary>
/// The player's vehicle house: its state, its ads, the tips of the mine to send workers to, and
/// the count of dig fragments brought in.
/// </summary>
public class PlayerHouseView : SubView
{
    public Transform TargetPoint;
    private int capacity;

    public void SetData(Transform root)
    {
        this.root = root;
        TargetPoint = root.Find("TargetPoint");
    }

    public void InitView()
    {
        Show("Tip1", false);
        Show("Tip2", false);
        Write("Capacity", capacity);
    }

    public void EnableADs() { Show("ADs", true); }
    public void SetState(VehicleState state) { Show("Home", state == VehicleState.Home); }

    /// <summary>
    /// Shows the workers that the mine needs; the second tip is hidden.
    /// </summary>
    public void SetTip1(MineProxy mine)
    {
        Show("Tip2", false);
        Show("Tip1", true);
        Write("Tip1", mine.needWorker);
    }

    public void SetTip2(bool enable) { Show("Tip2", enable); }

    public void RefreshCapacity(MineFragProxy frag)
    {
        capacity++;
        Write("Capacity", capacity);
    }
}

public class CarHouseView : SubView
{
    public Transform LorryPoint;

    public void SetData(Transform root)
    {
        this.root = root;
        LorryPoint = root.Find("LorryPoint");
    }

    public void InitView() { EnableLorseLight(false); }
    public void EnableLorseLight(bool enable) { Show("Light", enable); }

    /// <summary>
    /// Puts the car back in its house.
    /// </summary>
    public void ResetCar() { root.Find("Car").localPosition = Vector3.zero; }
}

/// <summary>
/// The first lorry: fed by world 0's first mine, its count is that mine's fragments.
/// </summary>
public class LorryView : SubView
{
    public Transform LorryPoint;
    public Transform MoneyGainPoint;
    public MineProxy MinerLine;

    public void SetData(Transform root)
    {
        this.root = root;
        LorryPoint = root.Find("LorryPoint");
        MoneyGainPoint = root.Find("MoneyGainPoint");
        MinerLine = GameData.MgrIns.GetWorldUnlock(0).mineList[0];
    }

    public void InitView()
    {
        EnableLightx(false);
        Write("Count", GetCurCount());
    }

    public void EnableLightx(bool enable) { Show("Light", enable); }
    public int GetCurCount() { return MinerLine.fragNumber; }
}

/// <summary>
/// The second lorry: its two lines are fed by the second world's two mines.
/// </summary>
public class SecLorryView : SubView
{
    public Transform LorryPoint1;
    public List<MineProxy> MinerLine;

    public void SetData(Transform root)
    {
        this.root = root;
        LorryPoint1 = root.Find("LorryPoint1");
        MinerLine = GameData.MgrIns.GetWorldUnlock(1).mineList;
    }

    public void InitView()
    {
        EnableLorryLight(false);
        Update();
    }

    /// <summary>
    /// Shows the two lines' counts.
    /// </summary>
    public void Update()
    {
        Write("Line1Count", GetLorry1Count());
        Write("Line2Count", GetLorry2Count());
    }

    public void SetLine1Count(int count) { MinerLine[0].fragNumber = count; }
    public void EnableLorryLight(bool enable) { Show("Light", enable); }
    public int GetLorry1Count() { return MinerLine[0].fragNumber; }
    public int GetLorry2Count() { return MinerLine[1].fragNumber; }
}

/// <summary>
/// The second lorry's part of the world's view: its SecondLorry node.
/// </summary>
public class SecLorryAsset
{
    public void LoadInstance(out GameObject go, Action loaded)
    {
        go = GameTool.FindChildByName(ReferHolder.World, "SecondLorry").gameObject;
        loaded();
    }
}

/// <summary>
/// The mountain: its reward and the count of its active mines not yet cleared.
/// </summary>
public class MountainView : SubView
{
    public void SetData(Transform root, MountainInfo info) { this.root = root; }

    public void SetData()
    {
        MineParent[] mines = root.GetComponentsInChildren<MineParent>();
        Write("Left", Array.FindAll(mines, m => m.mineProxy.mineStatus != MineStatus.Clear).Length);
    }

    public void InitView() { SetData(); }
    public void EnableMountainReward(bool enable) { Show("Reward", enable); }
}

public class MountainInfo
{
}

/// <summary>
/// The miner: the count of the loads it has submitted at its put point.
/// </summary>
public class MinerView : SubView
{
    public Transform PutPoint;
    private int count;

    public void SetData(Transform root, MinerInfo info)
    {
        this.root = root;
        PutPoint = root.Find("PutPoint");
    }

    public void InitView() { Update(); }
    public void Update() { Write("Count", count); }
    public void Submit() { count++; }
}

public class MinerInfo
{
}

public enum VehicleState
{
    Home,
}
