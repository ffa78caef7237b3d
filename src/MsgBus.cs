using System;
using System.Collections.Generic;

/// <summary>
/// A keyed list of handlers: the one mechanism behind every message bus of the game (Msg, MsgMgr,
/// GlobalEventSystem, MessageBus, EventManager, NotificationCenter, GameNotify). A handler is an
/// Action&lt;object[]&gt; or a plain Action; it is removed by the same delegate it was added with.
/// </summary>
public class MsgBus<TKey>
{
    private readonly Dictionary<TKey, List<Delegate>> handlers = new Dictionary<TKey, List<Delegate>>();

    /// <summary>
    /// Keys being sent right now; a key sent again from inside its own handlers is not sent twice.
    /// </summary>
    private readonly HashSet<TKey> sending = new HashSet<TKey>();

    public void Add(TKey key, Delegate handler)
    {
        if (!handlers.TryGetValue(key, out List<Delegate> list))
        {
            list = new List<Delegate>();
            handlers.Add(key, list);
        }
        list.Add(handler);
    }

    public void Remove(TKey key, Delegate handler)
    {
        if (handlers.TryGetValue(key, out List<Delegate> list))
            list.Remove(handler);
    }

    public void RemoveAll(TKey key)
    {
        handlers.Remove(key);
    }

    public void Send(TKey key, params object[] args)
    {
        if (!handlers.TryGetValue(key, out List<Delegate> list) || !sending.Add(key))
            return;
        try
        {
            foreach (Delegate handler in list.ToArray())
            {
                if (handler is Action<object[]> withArgs)
                    withArgs(args);
                else if (handler is Action plain)
                    plain();
            }
        }
        finally
        {
            sending.Remove(key);
        }
    }
}
