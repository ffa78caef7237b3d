/*
 * Lists opening animation modes; None, at zero, is the default.
 */
using DG.Tweening;
using UnityEngine;

public enum OpenAnimType
{
    None,
    Position,
    Scale,
    Alpha,
    ScaleAndAlpha,
    Custom,
}
