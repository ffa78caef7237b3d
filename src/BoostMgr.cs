/*
 * Singleton that keeps a list of BoostInfo entries looked up by index and a list of BoostTimer
 * countdowns looked up by BoostType. It also tracks whether the fly reward is shown and exposes a
 * combined multiplier.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 乘数管理类
/// </summary>
public class BoostMgr : Singleton<BoostMgr>
{
	private const float MAX_SHOW_FLY_TIME = 60f;
	private List<BoostInfo> infoList;
	private List<BoostTimer> timerList;
	private float curShowFlyTime;

	/// <summary>
	/// IsShowFly and TotalMul can be read anywhere but written only inside BoostMgr.
	/// </summary>
	public bool IsShowFly { get; private set; }

	public float TotalMul { get; private set; }

	public void Init()
	{
	}

	public void Clear()
	{
	}

	public void Update()
	{
	}

	private void InitMsg()
	{
	}

	private void ClearMsg()
	{
	}

	private void OnHideFlyReward(object[] _objs)
	{
	}

	private void OnSaveGame(object[] _objs)
	{
	}

	private void UpdateFlyTime()
	{
	}

	private void InitList()
	{
	}

	public float GetTotalMul()
	{
		return 0f;
	}

	public void SetTotalMul()
	{
	}

	/// <summary>
	/// The duration is a long, matching the long TotalTime and LastTime fields on BoostTimer.
	/// </summary>
	public void AddTime(BoostType type, long time)
	{
	}

	public void AddBoost(int index, bool use = true, bool showTip = true)
	{
	}

	public BoostInfo GetInfo(int index)
	{
		return null;
	}

	public BoostTimer GetTimer(BoostType _type)
	{
		return null;
	}

	private void QuitGame()
	{
	}

	public Dictionary<float, long> GetUseTimeDic()
	{
		return null;
	}

	public string GetBoostMulDes()
	{
		return null;
	}
}
