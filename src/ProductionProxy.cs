/*
 * A production item behaviour with a model index, a move speed, and Move and FlyTo methods for
 * travelling to transforms or positions.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class ProductionProxy : MonoBehaviour
{
    [NonSerialized] private float moveSpeed;

    /// <summary>
    /// Public get with a private set, so only this class changes it.
    /// </summary>
    public int productionIndex { get; private set; }

    public void SetModel(int index)
    {
    }

    public void Recycle()
    {
    }

    public void Move(Transform finishPoint, Transform targetRoot, Action finishAction)
    {
    }

    /// <summary>
    /// isGet and isPlayer both default to true when omitted.
    /// </summary>
    public void FlyTo(Vector3 pos, int lorryIndex, bool isGet = true, bool isPlayer = true)
    {
    }
}
