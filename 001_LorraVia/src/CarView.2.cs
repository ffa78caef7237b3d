using DG.Tweening;
using UnityEngine;

/// <summary>
/// A plain class, not a MonoBehaviour, so Unity cannot attach it to a GameObject.
/// </summary>
public class CarView
{
}
