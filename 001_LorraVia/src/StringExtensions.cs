using System;

public static class StringExtensions
{
    public static int ToInt(this string value) { throw new NotImplementedException(); }

    public static long ToLong(this string value) { throw new NotImplementedException(); }
}
