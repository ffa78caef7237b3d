using System;

/// <summary>
/// Window messages keyed by int (WindowMsg), listened to through BaseWindowWrapper.AddMsgListen.
/// </summary>
public static class MessageBus
{
    private static readonly MsgBus<int> bus = new MsgBus<int>();

    public static void AddListener(int id, Action<object[]> handler)
    {
        bus.Add(id, handler);
    }

    public static void RemoveListener(int id, Action<object[]> handler)
    {
        bus.Remove(id, handler);
    }

    public static void Send(int id, params object[] args)
    {
        bus.Send(id, args);
    }
}

public enum WindowMsg
{
    CLOSE_ALL_WINDOW,
    CLOSE_CHEST_REWARD_WINDOW,
    CLOSE_AD_REWARD_WINDOW,
}

/// <summary>
/// Checks keyed by MessageEventType. NotificationCenter posts land here, so a post of
/// NotificationKeys.CHECK_REMOVE_AD reaches the CheckRemoveAD listeners.
/// </summary>
public static class EventManager
{
    private static readonly MsgBus<MessageEventType> bus = new MsgBus<MessageEventType>();

    public static void AddListener(MessageEventType type, Action handler)
    {
        bus.Add(type, handler);
    }

    public static void RemoveListener(MessageEventType type, Action handler)
    {
        bus.Remove(type, handler);
    }

    public static void Send(MessageEventType type)
    {
        bus.Send(type);
    }
}

public enum MessageEventType
{
    CheckRemoveAD,
}

public class NotificationCenter
{
    private static readonly NotificationCenter defaultCenter = new NotificationCenter();

    public static NotificationCenter DefaultCenter()
    {
        return defaultCenter;
    }

    /// <summary>
    /// A key is the name of a MessageEventType; the sender is not passed on.
    /// </summary>
    public void PostNotification(object sender, string key)
    {
        if (Enum.TryParse(key, out MessageEventType type))
            EventManager.Send(type);
    }
}

public static class NotificationKeys
{
    public const string CHECK_REMOVE_AD = nameof(MessageEventType.CheckRemoveAD);
}
