/*
 * Lists three reward kinds, numbered zero through two.
 */
using Firebase.Analytics;
using UnityEngine;

public enum FlyRewardType
{
    Coin,
    AutoCollect,
    Boost,
}
