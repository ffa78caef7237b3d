using System;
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
    public GameObject PopGameObj(ObjPoolType type) { throw new NotImplementedException(); }
}

public class RoomProxy
{
    public void SetRemoveWorker(int room) { throw new NotImplementedException(); }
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
        public void EnableLineCollect(bool enable) { throw new NotImplementedException(); }
    }
}
