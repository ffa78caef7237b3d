/*
 * Lists sign states and task states, each defaulting to its first member.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public enum SignState
{
    CanSign,
    Signed,
    SignLock,
}

public enum TaskState
{
    Doing,
    Complete
}
