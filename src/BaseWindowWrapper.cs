using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// What WindowManager needs of a window, whatever its type argument.
/// </summary>
public interface IWindow
{
    void Create();

    void Open();

    void Close();
}

/// <summary>
/// Base of the game windows. InitCtrl and InitMsg run once, when the window is created, and
/// ClearMsg when it is destroyed; in between, open or closed, msgHandlerList receives
/// MsgCenter.SendMsg. Opening runs OnPreOpen, shows the view, then OnOpen; closing runs OnClose
/// and hides it.
/// </summary>
public class BaseWindowWrapper<T> : MonoBehaviour, IWindow where T : MonoBehaviour
{
    protected Dictionary<EventEnum, Action<object[]>> msgHandlerList = new Dictionary<EventEnum, Action<object[]>>();

    protected WindowTimer timer = new WindowTimer();

    protected int effectCount;

    private bool isCreated;

    public void Create()
    {
        if (!isCreated)
        {
            isCreated = true;
            InitCtrl();
            InitMsg();
            MsgCenter.AddListener(msgHandlerList);
        }
    }

    public void Open()
    {
        Create();
        OnPreOpen();
        gameObject.SetActive(true);
        OnOpen();
    }

    public void Close()
    {
        OnClose();
        gameObject.SetActive(false);
    }

    private void OnDestroy()
    {
        MsgCenter.RemoveListener(msgHandlerList);
        ClearMsg();
    }

    protected virtual void InitCtrl()
    {
    }

    protected virtual void InitMsg()
    {
    }

    protected virtual void ClearMsg()
    {
    }

    protected virtual void OnPreOpen()
    {
    }

    protected virtual void OnOpen()
    {
    }

    protected virtual void OnClose()
    {
    }

    protected void AddBtnClickMsg(GameObject go, Action handler)
    {
        go.GetComponent<Button>().onClick.AddListener(ToUnityAction(handler));
    }

    protected void RemoveBtnClickMsg(GameObject go, Action handler)
    {
        go.GetComponent<Button>().onClick.RemoveListener(ToUnityAction(handler));
    }

    /// <summary>
    /// The same target and method as the handler, so that a method group passed again removes it.
    /// </summary>
    private static UnityAction ToUnityAction(Action handler)
    {
        return (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), handler.Target, handler.Method);
    }

    protected void AddMsgListen(int id, Action<object[]> handler)
    {
        MessageBus.AddListener(id, handler);
    }

    protected void RemoveMsgListen(int id, Action<object[]> handler)
    {
        MessageBus.RemoveListener(id, handler);
    }

    protected void CloseSelf()
    {
        WindowManager.Instance.CloseWindow(typeof(T).Name);
    }

    protected void SetEffectCount(int count)
    {
        effectCount = count;
    }

    private void LateUpdate()
    {
        timer.Update(Time.deltaTime);
    }
}

/// <summary>
/// Delayed calls of a window, run as its frames pass.
/// </summary>
public class WindowTimer
{
    private readonly List<KeyValuePair<float, Action<object[]>>> calls = new List<KeyValuePair<float, Action<object[]>>>();

    public void Add(float delay, Action<object[]> handler)
    {
        calls.Add(new KeyValuePair<float, Action<object[]>>(delay, handler));
    }

    public void Update(float deltaTime)
    {
        for (int i = 0; i < calls.Count; i++)
        {
            KeyValuePair<float, Action<object[]>> call = calls[i];
            if (call.Key - deltaTime > 0f)
            {
                calls[i] = new KeyValuePair<float, Action<object[]>>(call.Key - deltaTime, call.Value);
                continue;
            }
            calls.RemoveAt(i--);
            call.Value(new object[0]);
        }
    }
}

/// <summary>
/// Delivers EventEnum messages to the handlers of the windows that are listening.
/// </summary>
public static class MsgCenter
{
    private static readonly MsgBus<EventEnum> bus = new MsgBus<EventEnum>();

    public static void AddListener(Dictionary<EventEnum, Action<object[]>> handlers)
    {
        foreach (KeyValuePair<EventEnum, Action<object[]>> pair in handlers)
            AddListener(pair.Key, pair.Value);
    }

    public static void RemoveListener(Dictionary<EventEnum, Action<object[]>> handlers)
    {
        foreach (KeyValuePair<EventEnum, Action<object[]>> pair in handlers)
            RemoveListener(pair.Key, pair.Value);
    }

    public static void AddListener(EventEnum id, Action<object[]> handler)
    {
        bus.Add(id, handler);
    }

    public static void RemoveListener(EventEnum id, Action<object[]> handler)
    {
        bus.Remove(id, handler);
    }

    public static void SendMsg(EventEnum id, object arg)
    {
        bus.Send(id, arg);
    }
}

public enum EventEnum
{
    MsgShowTip,
    NewFloorShow,
    NewFloorHide,
    ProducerLevelUPStart,
    RefreshProducer,
    NoAdPurchaseSuccess,
    LimitNoAddMessage,
    UPGRADE_SUCCESS,
    MONEY_REDUCE,
    AD_SUCCESS_UPGRADE_COMMON,
}
