/// <summary>
/// Parse helpers. Each throws on text that isn't an integer in range.
/// </summary>
public static class StringExtensions
{
    public static int ToInt(this string value) { return int.Parse(value); }

    public static long ToLong(this string value) { return long.Parse(value); }
}
