/*
 * Wraps one MsgBus keyed by MsgID, so every Reg, Unreg and Send uses the same handler table. The
 * generic overloads pass straight through, because their type arguments are never used. Unreg
 * removes a handler only when given the very delegate that Reg added.
 */
using System;

/// <summary>
/// World messages, keyed by MsgID. The type arguments of Reg and Unreg only name the payload;
/// every handler takes the payload as object[].
/// </summary>
public static class Msg
{
    private static readonly MsgBus<MsgID> bus = new MsgBus<MsgID>();

    public static void Reg(MsgID id, Action<object[]> handler)
    {
        bus.Add(id, handler);
    }

    /// <summary>
    /// T1 and T2 don't change storage: these overloads store the handler exactly as the plain Reg
    /// does.
    /// </summary>
    public static void Reg<T1>(MsgID id, Action<object[]> handler)
    {
        bus.Add(id, handler);
    }

    public static void Reg<T1, T2>(MsgID id, Action<object[]> handler)
    {
        bus.Add(id, handler);
    }

    public static void Unreg(MsgID id, Action<object[]> handler)
    {
        bus.Remove(id, handler);
    }

    public static void Unreg<T1>(MsgID id, Action<object[]> handler)
    {
        bus.Remove(id, handler);
    }

    public static void Unreg<T1, T2>(MsgID id, Action<object[]> handler)
    {
        bus.Remove(id, handler);
    }

    /// <summary>
    /// Each handler gets args as one array. An id with no handlers does nothing, and MsgBus drops a
    /// repeat Send of an id made from inside that id's own handlers.
    /// </summary>
    public static void Send(MsgID id, params object[] args)
    {
        bus.Send(id, args);
    }
}

public enum MsgID
{
    GM_MAX_ALL_CURLINE_FACTORY,
    GM_MAX_ONE_LINE,
    GM_UNLOCK_CUR_ALLLINE,
    GM_UNLOCK_ONELINE,
    WORLD_UNLOCK,
    SKIP_UNLOCK_MOUNTAIN,
    SET_LINE_6_WAIT,
    LINE_DEC_UNLOCK_TIME,
    GM_UNLOCK_MOUNTAIN,
    REFRESH_LORRY_VIEW,
    MOUNTAIN_SET_1_TO_UNLOCK,
    REFRESH_FACTORY_CREATE,
    CHANGE_WORLD,
    GM_LORRY_ADD_CAPACITY,
    ADD_MONEY,
    CHECK_FACTORY_CREATE,
    LINEN_CD,
    GM_FACTORY_ADD_COUNT,
    SET_FACTORY_COUNT_PARK,
    SKIP_MOUNTAIN,
}
