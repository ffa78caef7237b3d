using System;
using UnityEngine;

/// <summary>
/// A mine of a world and its state.
/// </summary>
public class MineProxy
{
    public int sheetIndex;
    public GameObject mineObj;
    public MineStatus mineStatus;
    public int needWorker;
    public int fragNumber;
    public int fragMaxNumber;
    public bool HasCollectTime;
}

public enum MineStatus
{
    Normal,
    Clear,
}

public class MineParent : MonoBehaviour
{
    public MineProxy mineProxy;

    public void NewData(MineProxy proxy) { throw new NotImplementedException(); }
    public void GetOnCollisionExit() { throw new NotImplementedException(); }
}

public class MineFragProxy
{
}

public class PropBtnCollect : MonoBehaviour
{
    public void StopMining() { throw new NotImplementedException(); }
}
