using System;

/// <summary>
/// Named world-view events. The flag of AddEvent is kept for the callers; every handler stays
/// until it is removed.
/// </summary>
public static class GlobalEventSystem
{
    private static readonly MsgBus<string> bus = new MsgBus<string>();

    public static void AddEvent(string name, Action<object[]> handler, bool flag)
    {
        bus.Add(name, handler);
    }

    public static void RemoveEvent(string name, Action<object[]> handler)
    {
        bus.Remove(name, handler);
    }

    public static void EventTrigger(string name, params object[] args)
    {
        bus.Send(name, args);
    }
}

/// <summary>
/// Game events named by EventEnum, raised on GlobalEventSystem under their Pascal-case names
/// (UPGRADE_SUCCESS is "UpgradeSuccess").
/// </summary>
public static class GameEvent
{
    public static void Push(EventEnum id, object arg)
    {
        string name = string.Empty;
        foreach (string part in id.ToString().Split('_'))
            name += part.Substring(0, 1) + part.Substring(1).ToLowerInvariant();
        GlobalEventSystem.EventTrigger(name, arg);
    }
}
