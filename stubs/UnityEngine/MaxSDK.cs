// Stands in for the rewarded-ad SDK the game calls as MaxSDK: a request is logged and, as in the editor,
// the ad completes at once and RewardGranted is raised with the placement.
using System;
using UnityEngine;

#pragma warning disable CS8981 // the name is the game's own placeholder
public enum yyyy
{
    yyyy
}
#pragma warning restore CS8981

public static class MaxSDK
{
    public static event Action<string> RewardGranted;

    public static void ShowRewardedAd(yyyy adUnit, string placement)
    {
        Debug.Log("[MaxSDK] ShowRewardedAd " + placement);
        RewardGranted?.Invoke(placement);
    }
}
