using System;
using UnityEngine;

/// <summary>
/// A world's config: the paths of its view's parts and the infos of its sub-views.
/// </summary>
public partial class WorldInfo
{
    public string FactoryPath;
    public string WorkerHousePath;
    public string PlayerHousePath;
    public string CarHousePath;
    public string LorryPath;
    public string MinerPath;
    public string MountainPath;
    public string SubmitPoint1;
    public string SubmitPoint2;
    public string PropRoot;
    public string ParkPointPath;
    public string GuideDigPoint;
    public string MinePointRootPath;
    public string CarSubmitPoint;
    public string AIMovePoint;
    public string Arrow;
    /// <summary>
    /// The Resources path of the world's view.
    /// </summary>
    public string ViewPath;

    public FactoryInfo FactoryInfo;
    public WorkerHouseInfo WorkerHouseInfo;
    public MinerInfo MinerInfo;
    public MountainInfo MountainInfo;
    public SecLorryAsset SecLorry;

    /// <summary>
    /// Instantiates the world's view as the scene's World, then calls loaded.
    /// </summary>
    public void LoadInstance(out GameObject go, Action loaded)
    {
        go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(ViewPath));
        go.name = "World";
        ReferHolder.World = go;
        loaded();
    }
}
