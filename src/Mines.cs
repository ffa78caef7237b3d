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

    private void Awake()
    {
        mineProxy = new MineProxy { mineObj = gameObject };
    }

    /// <summary>
    /// Takes the mine's new state; the proxy now stands for this node.
    /// </summary>
    public void NewData(MineProxy proxy)
    {
        mineProxy = proxy;
        proxy.mineObj = gameObject;
    }

    /// <summary>
    /// The player has left the mine: the dig arrow is checked again.
    /// </summary>
    public void GetOnCollisionExit()
    {
        GlobalEventSystem.EventTrigger("EnableArrowDig", false);
    }
}

public class MineFragProxy
{
}

public class PropBtnCollect : MonoBehaviour
{
    /// <summary>
    /// The collect button goes away when mining stops.
    /// </summary>
    public void StopMining()
    {
        Destroy(gameObject);
    }
}
