/*
 * Singleton that holds the current BattleState and exposes setup, teardown, messaging and
 * battle-start calls.
 */
using com.ootii.Messages;
using UnityEngine;
using UnityEngine.UI;

public class BattleMgr : Singleton<BattleMgr>
{
	public BattleState state;

	public void Init()
	{
	}

	public void Clear()
	{
	}

	public void InitMsg()
	{
	}

	public void ClearMsg()
	{
	}

	public void StartBattle()
	{
	}
}
