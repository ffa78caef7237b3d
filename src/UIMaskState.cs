/*
 * Mask state is None, value zero and default, or Use.
 */
using DG.Tweening;
using UnityEngine;

public enum UIMaskState
{
    None,
    Use,
}
