using DG.Tweening;
using Entitys.Workers;
using UnityEngine;

/// <summary>
/// One factory line: a component on the line's node, found with GetComponent&lt;FloorView&gt;.
/// </summary>
public class FloorView : MonoBehaviour
{
    public GameObject unlockObj;

    public GameObject upgradeObj;

    public GameObject collectObj;

    public WorkerProxy worker;

    public WorkerProxy workerProxy;

    public FactoryInfo factoryInfo;

    public bool IsFirstUnlockLine;

    public bool IsMiddleUnlockLine;

    public bool IsUpgradeLine;
}
