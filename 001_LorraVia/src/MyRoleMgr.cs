using System;

/// <summary>
/// The player's balances: experience, coins (the one coin balance of the game) and diamonds.
/// </summary>
public class MyRoleMgr : Singleton<MyRoleMgr>
{
    public BigNumber roleMoneyExp;
    public BigNumber roleMoneyCoin;
    public BigNumber roleMoneyDiamond;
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
        return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
