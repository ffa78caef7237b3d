/*
 * Small singletons around player text: a log-only notification queue, and the Language and MsgInfo
 * tables. Each table is read from config rows on first use and kept in a dictionary keyed by the
 * row's id column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class NotificationManager : Singleton<NotificationManager>
{
    /// <summary>
    /// The notifications queued so far, as "category: message".
    /// </summary>
    public List<string> queued = new List<string>();

    /// <summary>
    /// The message is passed as both the short and the big text, and AddNotification keeps only the
    /// short one.
    /// </summary>
    public void TryAddNotification(TimeSpan delay, string message, NotificationCategory category) { AddNotification(category, delay, message, message); }

    public void AddNotification(NotificationCategory category, TimeSpan delay, string message, string bigMessage)
    {
        // The category prints by its enum name, so an Ad entry reads "Ad: " plus the message. The
        // delay shows only in the log.
        queued.Add(category + ": " + message);
        Debug.Log("[NotificationManager] queued " + category + " in " + delay.TotalSeconds + " s: " + message);
    }
}

public enum NotificationCategory
{
    Ad,
}

public class AdsMgr : Singleton<AdsMgr>
{
    public string contentID;
}

/// <summary>
/// Texts by language key, from Config/Language.
/// </summary>
public class LanguageMgr : Singleton<LanguageMgr>
{
    private Dictionary<string, string> texts;

    public string GetContent(string key)
    {
        // The table is built once, on the first call. A duplicate id makes ToDictionary throw, and
        // an unknown key throws KeyNotFoundException at the lookup below.
        texts = texts ?? ConfigLoader.Rows("Language").ToDictionary(row => row["id"], row => row["text"]);
        return texts[key];
    }
}

public class ConfigMgr : Singleton<ConfigMgr>
{
    public MsgInfoTable MsgInfo = new MsgInfoTable();
}

/// <summary>
/// Message rows by name, from Config/MsgInfo; TX_TEXT is a language key.
/// </summary>
public class MsgInfoTable
{
    private Dictionary<string, MsgInfoRow> rows;

    public MsgInfoRow Get(string key)
    {
        // Follows the same lazy pattern as LanguageMgr. Only TX_TEXT is copied from each row, and
        // an unknown key throws.
        rows = rows ?? ConfigLoader.Rows("MsgInfo").ToDictionary(row => row["id"], row => new MsgInfoRow { TX_TEXT = row["TX_TEXT"] });
        return rows[key];
    }
}

public class MsgInfoRow
{
    public string TX_TEXT;
}
