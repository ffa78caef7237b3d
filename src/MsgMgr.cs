/*
 * Routes messages through two MsgBus instances. The static methods use a shared bus keyed by
 * strings, while the instance methods use a per-instance bus keyed by MsgName. A message sent on
 * one bus never reaches handlers added to the other.
 */
using System;
using System.Collections.Generic;

public class MsgMgr : Singleton<MsgMgr>
{
    private Dictionary<MsgType, string> msgDic;
    public Dictionary<MsgType, string> MsgDic => msgDic;

    public void Init()
    {
    }


    private void InitDic()
    {
    }

    /// <summary>
    /// Messages keyed by the PlayerConfig strings (ADMgr); a key holds its handlers until removed.
    /// </summary>
    private static readonly MsgBus<string> configBus = new MsgBus<string>();

    private readonly MsgBus<MsgName> nameBus = new MsgBus<MsgName>();

    public static void AddMsg(string key, Action<object[]> handler)
    {
        configBus.Add(key, handler);
    }

    public static void RemoveMsg(string key)
    {
        // Drops every handler under the key, unlike RemoveListener, which removes only the one
        // handler it is given.
        configBus.RemoveAll(key);
    }

    public static void SendMsg(string key, params object[] args)
    {
        configBus.Send(key, args);
    }

    public void AddListener(MsgName name, Action<object[]> handler)
    {
        nameBus.Add(name, handler);
    }

    public void RemoveListener(MsgName name, Action<object[]> handler)
    {
        nameBus.Remove(name, handler);
    }

    public void SendMsg(MsgName name)
    {
        nameBus.Send(name);
    }

    public void SendMsg(MsgName name, object arg)
    {
        nameBus.Send(name, arg);
    }
}
