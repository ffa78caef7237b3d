/*
 * Keeps two running tallies in dictionaries, each change logged with its new value: achievement
 * progress per id, which a call either replaces or adds to, and money per currency, which only
 * accumulates.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Achievement progress by achievement id.
/// </summary>
public class AchieveMgr : Singleton<AchieveMgr>
{
    public Dictionary<int, double> progress = new Dictionary<int, double>();

    public void RefreshAchievement(int id, double value, bool add)
    {
        // TryGetValue leaves old at 0 for an unseen id, so adding 5 first stores 5; with add false
        // the value replaces it outright.
        progress.TryGetValue(id, out double old);
        progress[id] = add ? old + value : value;
        Debug.Log("[AchieveMgr] achievement " + id + " at " + progress[id]);
    }
}

/// <summary>
/// The money added in play, summed by currency.
/// </summary>
public static class MiningDetailsCount
{
    public static Dictionary<CurrencyType, double> totals = new Dictionary<CurrencyType, double>();

    public static void AddMoney(CurrencyType type, double money)
    {
        totals.TryGetValue(type, out double old);
        totals[type] = old + money;
        Debug.Log("[MiningDetailsCount] " + type + " +" + money + " = " + totals[type]);
    }
}
