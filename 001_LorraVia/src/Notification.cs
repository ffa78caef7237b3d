using System;

public class NotificationManager : Singleton<NotificationManager>
{
    public void TryAddNotification(TimeSpan delay, string message, NotificationCategory category) { throw new NotImplementedException(); }

    public void AddNotification(NotificationCategory category, TimeSpan delay, string message, string bigMessage) { throw new NotImplementedException(); }
}

public enum NotificationCategory
{
    Ad,
}

public class AdsMgr : Singleton<AdsMgr>
{
    public string contentID;
}

public class LanguageMgr : Singleton<LanguageMgr>
{
    public string GetContent(string key) { throw new NotImplementedException(); }
}

public class ConfigMgr : Singleton<ConfigMgr>
{
    public MsgInfoTable MsgInfo = new MsgInfoTable();
}

public class MsgInfoTable
{
    public MsgInfoRow Get(string key) { throw new NotImplementedException(); }
}

public class MsgInfoRow
{
    public string TX_TEXT;
}
