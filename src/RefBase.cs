using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Base of the config table rows (RefBoost, RefFloor, RefSpin, RefUpgrade, RefWorld).
/// </summary>
public abstract class RefBase
{
    /// <summary>
    /// The world table's rows, one per world.
    /// </summary>
    public static ICollection config;

    public abstract string GetFirstKeyName();

    public abstract void LoadByLine(Dictionary<string, string> _value, int _line);

    public int GetIntValue(string value)
    {
        return int.Parse(value);
    }

    public float GetFloatValue(string value)
    {
        return float.Parse(value, CultureInfo.InvariantCulture);
    }

    public string GetStringValue(string value)
    {
        return value;
    }

    public T GetEnumValue<T>(string value)
    {
        return (T)Enum.Parse(typeof(T), value);
    }

    /// <summary>
    /// Logs and returns null for an id the table lacks, as RefBoost.GetRef does.
    /// </summary>
    public static T GetRefBase<T>(Dictionary<int, T> map, int id)
    {
        if (!map.TryGetValue(id, out T row))
            Debug.LogError($"[{typeof(T).Name}]获取ref失败, 没有这个id:  {id}");
        return row;
    }
}

public static class RefParseHelper
{
    /// <summary>
    /// Parses a cell by the type named in "typesof(...)": int, float, double, string, an enum of the
    /// project by name, or "double[]"/"float[]" written as comma-separated numbers. A missing column
    /// throws KeyNotFoundException from the indexer.
    /// </summary>
    public static object GetValue(Dictionary<string, string> row, string type, string column, int line)
    {
        string value = row[column];
        string name = type.Substring(8, type.Length - 9);
        switch (name)
        {
            case "int": return int.Parse(value);
            case "double": return double.Parse(value, CultureInfo.InvariantCulture);
            case "string": return value;
            case "double[]": return Array.ConvertAll(value.Split(','), v => double.Parse(v, CultureInfo.InvariantCulture));
            case "float[]": return Array.ConvertAll(value.Split(','), v => float.Parse(v, CultureInfo.InvariantCulture));
            default: return Enum.Parse(Type.GetType(name), value);
        }
    }
}
