/*
 * Config row for boosts. LoadByLine fills the fields from one row keyed by column name, and GetRef
 * looks rows up by Index in the static cacheMap.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RefBoost : RefBase
{
    public static Dictionary<int, RefBoost> cacheMap = new Dictionary<int, RefBoost>();
    public int       Index;
    public BoostType BoostType;
    public float     Multiple;
    public int       Time;
    public string    IconStr;

    public override string GetFirstKeyName()
    {
        return "Index";
    }

    /// <summary>
    /// The Dictionary indexer is used for each of the five columns, so a row lacking any of them
    /// throws KeyNotFoundException.
    /// </summary>
    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        Index     = GetIntValue (_value["Index"]);
        BoostType = GetEnumValue<BoostType>(_value["BoostType"]);
        Multiple  = GetFloatValue(_value["Multiple"]);
        Time      = GetIntValue(_value["Time"]);
        IconStr   = GetStringValue(_value["IconStr"]);
    }

    public static RefBoost GetRef(int index)
    {
        // For an unknown index it logs an error and returns null, since RefBoost is a class.
        // Callers must check before using fields.
        if (!cacheMap.ContainsKey(index))
        {
            Debug.LogError($"[RefBoost]获取ref失败, 没有这个id:  {index}");
            return default(RefBoost);
        }

        return cacheMap[index];
    }
}
