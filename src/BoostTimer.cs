/*
 * Per-type boost countdown that carries its multiplier, icon string, total and last times as
 * longs, and an in-use flag.
 */
using UnityEngine;

/// <summary>
/// 乘数倒计时
/// </summary>
public class BoostTimer
{
	public BoostType type;
	private const string TOTAL_TIME_KEY = "BoostTotalTime_";
	private long m_totalTime;
	private const string LAST_TIME_KEY = "BoostLastTime_";
	private long m_lastTime;
	public string iconStr;
	public long OffestTime;
	public float multiple;
	private float curTime;
	private float refreshTime;
	public bool inUse;

	/// <summary>
	/// Plain pass-through with no clamping, unlike BoostInfo.BoostBackpack, so negative values are
	/// stored as given.
	/// </summary>
	public long TotalTime
	{
		get
		{
			return this.m_totalTime;
		}
		set
		{
			this.m_totalTime = value;
		}
	}

	public long LastTime
	{
		get
		{
			return this.m_lastTime;
		}
		set
		{
			this.m_lastTime = value;
		}
	}

	public void Update()
	{
	}

	public void AddTime(long addTime)
	{
	}

	public void CountTime()
	{
	}

	public void QuitGame()
	{
	}

	public long GetChange()
	{
		return 0;
	}
}
