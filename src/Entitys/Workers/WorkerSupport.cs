using UnityEngine;

/// <summary>
/// The game's proxies: the object pools, the rooms, and the GameNotify messages.
/// </summary>
public static class GameProxy
{
    public static GameProxyManager Manager = new GameProxyManager();

    public static readonly MsgBus<GameNotify> Notify = new MsgBus<GameNotify>();
}

public class GameProxyManager
{
    public GameObjProxy GameObj = new GameObjProxy();
    public RoomProxy Room = new RoomProxy();
}

public class GameObjProxy
{
    /// <summary>
    /// A new object from the type's view (the pool's one type: WORKER).
    /// </summary>
    public GameObject PopGameObj(ObjPoolType type)
    {
        return Object.Instantiate(Resources.Load<GameObject>("Prefabs/Worker/Worker"));
    }
}

public class RoomProxy
{
    /// <summary>
    /// The room whose worker is to be removed.
    /// </summary>
    public int removeWorkerRoom = -1;

    public void SetRemoveWorker(int room)
    {
        removeWorkerRoom = room;
        Debug.Log("[RoomProxy] remove worker of room " + room);
    }
}

public enum ObjPoolType
{
    WORKER,
}

public enum GameNotify
{
    RESET_WORKER,
    ADD_WORKER,
    CLEAR_WORKER,
    WORKER_UPGRADE,
}

namespace Entitys.Workers
{
    public class WorkerProxy : MonoBehaviour
    {
        public bool lineCollect;

        public void EnableLineCollect(bool enable)
        {
            lineCollect = enable;
        }
    }
}
