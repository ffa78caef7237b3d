using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The player's balances: experience, coins (the one coin balance of the game) and diamonds.
/// </summary>
public class MyRoleMgr : Singleton<MyRoleMgr>
{
    private const string COIN_KEY = "RoleCoinBalance";

    public BigNumber roleMoneyExp;
    public BigNumber roleMoneyDiamond;

    /// <summary>
    /// Kept in PlayerPrefs, so the balance survives a restart.
    /// </summary>
    public BigNumber roleMoneyCoin
    {
        get { return new BigNumber { value = double.Parse(PlayerPrefs.GetString(COIN_KEY, "0"), CultureInfo.InvariantCulture) }; }
        set { PlayerPrefs.SetString(COIN_KEY, value.ToString()); }
    }
}

/// <summary>
/// An amount of money; exponent is its power of ten.
/// </summary>
public struct BigNumber
{
    public double value;

    public long exponent
    {
        get { return value >= 1 ? (long)Math.Floor(Math.Log10(value)) : 0; }
    }

    public static BigNumber operator +(BigNumber a, double b)
    {
        return new BigNumber { value = a.value + b };
    }

    public static bool operator >=(BigNumber a, double b)
    {
        return a.value >= b;
    }

    public static bool operator <=(BigNumber a, double b)
    {
        return a.value <= b;
    }

    public override string ToString()
    {
        return value.ToString(CultureInfo.InvariantCulture);
    }
}
