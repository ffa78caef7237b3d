/*
 * Lists unlock cost kinds, unlock attempt results, and four unlock progress states.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public enum UnLockType
{
    None,
    Gold,
    Task,
}

public enum UnLockItemResult
{
    Unlocked,
    Fail,
    Success
}

public enum UnlockState
{
    Lock,
    WaitToUnlock,
    WaitCount,
    Unlock
}
