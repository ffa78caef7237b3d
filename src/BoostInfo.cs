/*
 * Holds one boost's reference data, its index and a backpack count that never goes below zero.
 */
using UnityEngine;

/// <summary>
/// 乘数信息
/// </summary>
public class BoostInfo
{
	public RefBoost refBoost;
	public int index;
	private string BOOST_BACKPACK_KEY;
	private int m_boostBackpack;

	public int BoostBackpack
	{
		get
		{
			return this.m_boostBackpack;
		}
		set
		{
			// Negative assignments are clamped to zero, so setting -3 stores 0, while 5 is stored
			// as 5.
			this.m_boostBackpack = (value < 0) ? 0 : value;
		}
	}

	public void Use(int count = 1)
	{
	}

	public void Add(bool showTip = true)
	{
	}
}
