/*
 * Linearly interpolates a Rect's position and size componentwise, with Mathf.Lerp clamping t to
 * 0–1.
 */
using UnityEngine;

public static class ScreenFaderUtility
{
    public static Rect Lerp(Rect from, Rect to, float t)
    {
        return new Rect(Mathf.Lerp(from.xMin, to.xMin, t), Mathf.Lerp(from.yMin, to.yMin, t), Mathf.Lerp(from.width, to.width, t), Mathf.Lerp(from.height, to.height, t));
    }
}
