/*
 * A mine stone behaviour holding Inspector-assigned model root, trail and shadow objects plus a
 * runtime move speed. Move takes four transforms and an Action<Transform> completion callback, and
 * FlyTo takes one target transform.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class MineStoneProxy : MonoBehaviour
{
    /// <summary>
    /// NonSerialized keeps this out of Unity serialization, so it starts at zero rather than coming
    /// from a scene or prefab.
    /// </summary>
    [NonSerialized] private float moveSpeed;

    [SerializeField] private Transform     modelRoot;
    [SerializeField] private GameObject    trail;
    [SerializeField] private GameObject    shadow;


    private void Awake()
    {
    }

    public void Recycle()
    {
    }

    public void SetMine()
    {
    }

    public void CloseTrial()
    {
    }

    public void Move(Transform createPoint, Transform finishPoint, Transform dropPoint, Transform downPoint, Action<Transform> finishMove)
    {
    }

    public void FlyTo(Transform targetPoint)
    {
    }
}
