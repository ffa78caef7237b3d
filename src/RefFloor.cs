/*
 * Config row for floors mapping an Index to WorldID, MineType and ProductType ints, read per row
 * by LoadByLine and found by GetRef in the static cacheMap.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RefFloor : RefBase
{
    public static Dictionary<int, RefFloor> cacheMap = new Dictionary<int, RefFloor>();
    public int Index;
    public int WorldID;
    public int MineType;
    public int ProductType;

    public override string GetFirstKeyName()
    {
        return "Index";
    }

    public override void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        // All four columns are parsed as ints. A missing column name throws from the Dictionary
        // indexer.
        Index       = GetIntValue(_value["Index"]);
        WorldID     = GetIntValue(_value["WorldID"]);
        MineType    = GetIntValue(_value["MineType"]);
        ProductType = GetIntValue(_value["ProductType"]);
    }
    
    public static RefFloor GetRef(int index)
    {
        // A missing id logs an error and yields null rather than throwing.
        if (!cacheMap.ContainsKey(index))
        {
            Debug.LogError("[RefFloor]获取ref失败, 没有这个id:  " + index);
            return default(RefFloor);
        }

        return cacheMap[index];
    }
}
