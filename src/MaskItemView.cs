using UnityEngine;

/// <summary>
/// 遮罩元素
/// </summary>
public class MaskItemView
{
	/// <summary>
	/// Game object of this mask element.
	/// </summary>
	public UnityEngine.GameObject ItemGO { get; }

	public UIMaskState State { get; private set; }

	public void SetData(UnityEngine.Transform winTR)
	{
	}

	public void ClearData()
	{
	}
}
