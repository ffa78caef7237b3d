// Stands in for the Taptic (haptic feedback) plugin: an impact is only logged.
using UnityEngine;

public static class TapticManager
{
    public static void Impact()
    {
        Debug.Log("[Taptic] Impact");
    }
}
