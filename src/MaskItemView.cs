/*
 * Mask element pairing a GameObject with its UIMaskState.
 */
using UnityEngine;

/// <summary>
/// 遮罩元素
/// </summary>
public class MaskItemView
{
	/// <summary>
	/// Get-only, so ItemGO can be assigned only during construction.
	/// </summary>
	public GameObject ItemGO { get; }

	public UIMaskState State { get; private set; }

	public void SetData(Transform winTR)
	{
	}

	public void ClearData()
	{
	}
}
