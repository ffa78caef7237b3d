using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Base of the config table rows (RefBoost, RefFloor, RefSpin, RefUpgrade, RefWorld).
/// </summary>
public abstract class RefBase
{
    /// <summary>
    /// The world table's rows, one per world.
    /// </summary>
    public static ICollection config;

    public virtual string GetFirstKeyName()
    {
        throw new NotImplementedException();
    }

    public virtual void LoadByLine(Dictionary<string, string> _value, int _line)
    {
        throw new NotImplementedException();
    }

    public int GetIntValue(string value)
    {
        throw new NotImplementedException();
    }

    public float GetFloatValue(string value)
    {
        throw new NotImplementedException();
    }

    public string GetStringValue(string value)
    {
        throw new NotImplementedException();
    }

    public T GetEnumValue<T>(string value)
    {
        throw new NotImplementedException();
    }

    public static T GetRefBase<T>(Dictionary<int, T> map, int id)
    {
        throw new NotImplementedException();
    }
}

public static class RefParseHelper
{
    public static object GetValue(Dictionary<string, string> row, string type, string column, int line)
    {
        throw new NotImplementedException();
    }
}
