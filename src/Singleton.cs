using System;
using LorraVia.Bundles.Internal;

/// <summary>
/// Base of the global managers: the bundle's Singleton, plus the GameNotify listeners that a
/// manager registers by name (WorkerMgr).
/// </summary>
public class Singleton<T> : LorraVia.Bundles.Internal.Singleton<T> where T : ISingleton, new()
{
    protected static void AddListener(GameNotify notify, Action<object[]> handler)
    {
        GameProxy.Notify.Add(notify, handler);
    }

    protected static void RemoveListener(GameNotify notify, Action<object[]> handler)
    {
        GameProxy.Notify.Remove(notify, handler);
    }
}
