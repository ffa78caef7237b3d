/*
 * Moves a point along an arc: a straight lerp from start to end, with y lifted by a hump that is
 * zero at both ends.
 */
using UnityEngine;

/// <summary>
/// 扩展数学
/// </summary>
public class EMath
{
    /// <summary>
    /// 抛物线
    /// </summary>
    public static Vector3 Parabola(Vector3 start, Vector3 end, float height, float t)
    {
        // At t = 0.5 this gives -h + 2h = h, the peak of the arc.
        float f(float x) => -4 * height * x * x + 4 * height * x;
        var mid = Vector3.Lerp(start, end, t);
        return new Vector3(mid.x, f(t) + Mathf.Lerp(start.y, end.y, t), mid.z);
    }

    public static Vector2 Parabola(Vector2 start, Vector2 end, float height, float t)
    {
        float f(float x) => -4 * height * x * x + 4 * height * x;
        var mid = Vector2.Lerp(start, end, t);
        return new Vector2(mid.x, f(t) + Mathf.Lerp(start.y, end.y, t));
    }
}
