/*
 * Tracks timed ad rewards (boosts) and the cooldown between interstitial ads for a singleton
 * manager. Init reads every duration from PlayerConfig.configInfos, subscribes five message
 * handlers and loads the first-game flag, so it must run first; until then all durations are 0.
 * UseAD shows a rewarded ad and, in a callback, starts a boost by zeroing its timer and raising
 * its InUse flag. Update then counts each active timer up by Time.deltaTime times
 * GameRoot.Instance.adMultyTimer and drops the flag once the timer reaches its duration, while a
 * separate timer re-enables canInterAD after interCD.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using Firebase.Analytics;

public class ADMgr : Singleton<ADMgr>
{
	/// <summary>
	/// AD_DURATION is the limit for both the double gain and the speed boosts.
	/// </summary>
	private float AD_DURATION;

	private float AD_FIRST_INTER_CD;

	private float AD_NORMAL_INTER_CD;

	private float AD_AUTO_DRIVE_DURATION;

	private float AD_GOLDEN_DURATION;

	private float AD_MINING_DURATION;

	/// <summary>
	/// Boost timers only count up, from 0 or from a head start, and a boost ends when its timer
	/// reaches its limit.
	/// </summary>
	private float doubleGainTimer;

	private float autoMechTimer;

	private float speedTimer;

	private float goldenTimer;

	private float miningTimer;

	private const string IS_FIRST_GAME = "IS_FIRST_GAME";

	private bool m_isFirstGame;

	private bool canCountNOAD;

	/// <summary>
	/// Counts plain Time.deltaTime, not scaled by adMultyTimer, toward interCD while canInterAD is
	/// false.
	/// </summary>
	private float interTimer;

	private float interCD;

	private float minerSubmitTimer;

	private float minerSubmitDuration;

	public void Init()
	{
		NordaRaTool.Log("<ADMgr>初始化广告管理器");
		this.canCountNOAD = false;
		this.interTimer = 0f;
		this.interCD = 0f;
		this.minerSubmitTimer = 0f;
		this.minerSubmitDuration = 0f;
		// float.Parse throws on a non-numeric entry and reads the decimal separator of the current
		// culture.
		this.AD_DURATION = float.Parse(PlayerConfig.configInfos["AD_DURATION"]);
		this.AD_FIRST_INTER_CD = float.Parse(PlayerConfig.configInfos["AD_FIRST_INTER_CD"]);
		this.AD_NORMAL_INTER_CD = float.Parse(PlayerConfig.configInfos["AD_NORMAL_INTER_CD"]);
		this.AD_AUTO_DRIVE_DURATION = float.Parse(PlayerConfig.configInfos["AD_AUTO_DRIVE_DURATION"]);
		this.AD_GOLDEN_DURATION = float.Parse(PlayerConfig.configInfos["AD_GOLDEN_DURATION"]);
		this.AD_MINING_DURATION = float.Parse(PlayerConfig.configInfos["AD_MINING_DURATION"]);
		this.InitMsg();
		// On first launch the key is missing, so the flag starts true and 1 is stored; it stays
		// true across launches until IsFirstGame is set to false.
		if (PlayerPrefs.HasKey(IS_FIRST_GAME)) {
			this.m_isFirstGame = (PlayerPrefs.GetInt(IS_FIRST_GAME, 0) == 1);
		}
		else {
			this.m_isFirstGame = true;
			PlayerPrefs.SetInt(IS_FIRST_GAME, 1);
		}
	}

	public bool doubleGainInUse { get; private set; }

	public bool autoMechInUse { get; private set; }

	public bool miningInUse { get; private set; }

	public bool speedInUse { get; private set; }

	public bool goldenInUse { get; private set; }

	public bool IsFirstGame
	{
		get
		{
			return this.m_isFirstGame;
		}
		set
		{
			this.m_isFirstGame = value;
			PlayerPrefs.SetInt(IS_FIRST_GAME, this.m_isFirstGame ? 1 : 0);
		}
	}

	/// <summary>
	/// True while an interstitial may be shown; ChangeWorld and UpdateInter raise it, and
	/// ShowInterAD lowers it when one is counted.
	/// </summary>
	public bool canInterAD { get; private set; }

	public void Clear()
	{
		this.ClearMsg();
	}

	private void InitMsg()
	{
		// Clear removes these five messages by key, so keep both lists matching.
		MsgMgr.AddMsg(PlayerConfig.CHANGE_WORLD, new Action<object[]>(this.ChangeWorld));
		MsgMgr.AddMsg(PlayerConfig.ENABLE_GOLDEN, new Action<object[]>(this.EnableGolden));
		MsgMgr.AddMsg(PlayerConfig.SHOW_INTER_AD, new Action<object[]>(this.ShowInterAD));
		MsgMgr.AddMsg(PlayerConfig.RESET_AUTO_AD, new Action<object[]>(this.ResetAutoAD));
		MsgMgr.AddMsg(PlayerConfig.USE_AD, new Action<object[]>(this.UseAD));
	}

	private void ClearMsg()
	{
		MsgMgr.RemoveMsg(PlayerConfig.CHANGE_WORLD);
		MsgMgr.RemoveMsg(PlayerConfig.ENABLE_GOLDEN);
		MsgMgr.RemoveMsg(PlayerConfig.SHOW_INTER_AD);
		MsgMgr.RemoveMsg(PlayerConfig.RESET_AUTO_AD);
		MsgMgr.RemoveMsg(PlayerConfig.USE_AD);
	}

	private void ChangeWorld(object[] _objs)
	{
		int worldIndex = (int)_objs[0];
		// Only world 0 allows interstitials; the argument must be a boxed int or the unboxing cast
		// throws.
		this.canInterAD = (worldIndex == 0);
	}

	private void EnableGolden(object[] _objs)
	{
		int num = (int)_objs[0];
		// The timer starts at num durations and ends at PowerUpSubAD() durations, e.g. 60 s, num 1
		// and PowerUpSubAD 3 give 60 to 180, so 120 scaled seconds.
		this.goldenTimer = this.AD_GOLDEN_DURATION * num;
		this.goldenInUse = true;
		// Adding a whole AD_DURATION pushes an active speed boost to its limit, so it ends on the
		// next UpdateCount.
		this.speedTimer += this.AD_DURATION;
	}

	private void ShowInterAD(object[] _objs)
	{
		// Returns, changing nothing, while mining earns, no event is on and the selected mini game
		// is unlocked and opened at least MiniGameUnlockCount times.
		if(MiningMgr.Instance.MiningEarnRate()>0 && !EventMgr.Instance.EventOn && DataMgr.Instance.DRMiniGames[DataMgr.Instance.selectedGame].IsUnlocked &&
			DataMgr.Instance.MGOpenCount[DataMgr.Instance.selectedGame] >= DataMgr.Instance.MiniGameUnlockCount)
		{
			return;
		}

		// Brings an active speed boost 30 scaled seconds nearer its end; the UI gets the current
		// flag either way.
		this.speedTimer += 30;
		MsgMgr.SendMsg(PlayerConfig.UI_SPEED_BTN_CHANGE_STATE, new object[]
		{
			this.speedInUse
		});

		if (this.canInterAD && this.canCountNOAD)
		{
			if (Tools.IsNetConnect())
			{
				
				NordaRaTool.Log("<ADMgr>播放激励广告:插屏广告");
			}

			this.canInterAD = false;
			this.interTimer = 0f;

			// A stored count of 3 or more picks the first-inter cooldown, otherwise the normal
			// one.
			this.interCD = (PlayerPrefs.GetInt(TimerCommon.s_countName,0)>=3 ? this.AD_FIRST_INTER_CD : this.AD_NORMAL_INTER_CD);
		}
		else
		{
			this.interCD = this.AD_FIRST_INTER_CD;
		}
	}

	private void ResetAutoAD(object[] _objs)
	{
		this.autoMechInUse = false;
		this.autoMechTimer = 0f;
	}

	public void Update()
	{
		// When s_unhollowEmbedd is set the interstitial cooldown freezes, but boosts keep
		// counting.
		if (!TimerCommon.s_unhollowEmbedd)
			this.UpdateInter();
		this.UpdateCount();
	}

	private void UpdateInter()
	{
		if (GameRoot.Instance.isMainScene)
		{
			if (!this.canInterAD)
			{
				this.interTimer += Time.deltaTime;
				if (this.interTimer >= this.interCD)
				{
					this.interTimer = 0f;
					this.canInterAD = true;
				}
			}
		}
		else
		{
			// Leaving the main scene restarts the cooldown from 0 rather than pausing it.
			this.interTimer = 0f;
		}
	}

	
	private void UpdateCount()
	{
		if (this.doubleGainInUse)
		{
			this.doubleGainTimer += Time.deltaTime * GameRoot.Instance.adMultyTimer;
			if (this.doubleGainTimer >= this.AD_DURATION)
			{
				this.doubleGainTimer = 0f;
				this.doubleGainInUse = false;
			}
		}
		if (this.autoMechInUse)
		{
			this.autoMechTimer += Time.deltaTime * GameRoot.Instance.adMultyTimer;
			if (this.autoMechTimer >= this.AD_AUTO_DRIVE_DURATION)
			{
				this.autoMechTimer = 0f;
				this.autoMechInUse = false;
			}
		}
		if (this.miningInUse)
		{
			this.miningTimer += Time.deltaTime * GameRoot.Instance.adMultyTimer;
			if (this.miningTimer >= this.AD_MINING_DURATION)
			{
				this.miningTimer = 0f;
				this.miningInUse = false;
			}
		}
		if (this.speedInUse)
		{
			this.speedTimer += Time.deltaTime * GameRoot.Instance.adMultyTimer;
			if (this.speedTimer >= this.AD_DURATION)
			{
				this.speedTimer = 0f;
				this.speedInUse = false;
			}
		}
		if (this.goldenInUse)
		{
			this.goldenTimer += Time.deltaTime * GameRoot.Instance.adMultyTimer;
			// PowerUpSubAD() is read every frame, so a change mid-boost moves the end point.
			if (this.goldenTimer >= this.AD_GOLDEN_DURATION * DataMgr.Instance.PowerUpSubAD())
			{
				this.goldenTimer = 0f;
				this.goldenInUse = false;
			}
		}
	}

	/// <summary>
	/// Starts a boost that the ad reward window grants (1 mining, 5 double gain, 6 auto drive, as
	/// in UseAD) with the given seconds left, or for its whole duration when seconds is 0.
	/// </summary>
	public void GrantBoost(int type, float seconds)
	{
		if (type == 1)
		{
			// Starting at duration minus seconds leaves exactly seconds to run, e.g. 600 and 120
			// give a timer of 480; a larger seconds gives a negative start and a longer run.
			this.miningTimer = seconds > 0f ? this.AD_MINING_DURATION - seconds : 0f;
			this.miningInUse = true;
		}
		else if (type == 5)
		{
			this.doubleGainTimer = seconds > 0f ? this.AD_DURATION - seconds : 0f;
			this.doubleGainInUse = true;
		}
		else
		{
			// Every type other than 1 and 5 starts auto drive.
			this.autoMechTimer = seconds > 0f ? this.AD_AUTO_DRIVE_DURATION - seconds : 0f;
			this.autoMechInUse = true;
		}
	}

	private void UseAD(object[] _objs)
	{
		// Expected arguments: reward type, an amount, and skipBoost. When skipBoost is set, types 4
		// and 5 skip starting their timed boost.
		int rewardType = (int)_objs[0];
		int amount = (int)_objs[1];
		bool skipBoost = (bool)_objs[2];
		NordaRaTool.Log(string.Format("<ADMgr>播放激励广告:{0}, {1}", rewardType, skipBoost));
		// Without a connection no ad opens and no reward is granted.
		if (Tools.IsNetConnect())
		{
			NordaRaTool.Log("<ADMgr>播放激励广告");
			{
				AdMngr.Instance.OpenADForReward((RewardType)rewardType);
				// The switch runs in the callback handed to GameRoot.RewardAD, so rewards apply
				// only when that callback is invoked, not during this call.
				GameRoot.Instance.RewardAD(delegate
				{
					switch (rewardType)
					{
					case 0:
						this.speedTimer = 0f;
						this.speedInUse = true;
						MsgMgr.SendMsg(PlayerConfig.UI_SPEED_BTN_CHANGE_STATE, new object[]
						{
							this.speedInUse
						});
						break;
					case 1:
						// With no mining income the ad still plays but grants nothing.
						if (MiningMgr.Instance.MiningEarnRate() > 0.0)
						{
							this.miningTimer = 0f;
							this.miningInUse = true;
							MsgMgr.SendMsg(PlayerConfig.MINING_USED, new object[0]);
							GameRoot.AddUIShowList(new string[]
							{
								"Panel_Mining"
							});
						}
						break;
					case 2:
						GameRoot.AddUIShowList(new string[]
						{
							"Panel_ADReward"
						});
						break;
					case 3:
						// Adds PowerUpSubAD times 3, held between 8 and 10: 2 gives 6, raised to
						// 8; 3 gives 9; 4 gives 12, lowered to 10.
						PlayerPrefs.SetInt("free_cash_acc", (PlayerPrefs.GetInt("free_cash_acc") + Mathf.Clamp(DataMgr.Instance.PowerUpSubAD() * 3, 8, 10)));
						MsgMgr.SendMsg(PlayerConfig.CLAIM_CHALLENGE, new object[0]);
						break;
					case 4:
						if (!skipBoost)
						{
							this.goldenTimer = 0f;
							this.goldenInUse = true;
							MsgMgr.SendMsg(PlayerConfig.GOLDEN_USED, new object[0]);
							GameRoot.AddUIShowList(new string[]
							{
								"Panel_Golden"
							});
						}
						break;
					case 5:
						// DoubleCoins is set to twice the amount even when skipBoost is set.
						NativeParameter.Instance.SetIntValue(NativeParameter.Parameter.DoubleCoins, amount * 2);
						if (!skipBoost)
						{
							this.doubleGainTimer = 0f;
							this.doubleGainInUse = true;
						}
						return;
					case 6:
						this.autoMechTimer = 0f;
						this.autoMechInUse = true;
						MiningMgr.Instance.speedCountTimer = 0f;
						// Sends true outright, since autoMechInUse was just raised.
						MsgMgr.SendMsg(PlayerConfig.UI_SPEED_BTN_CHANGE_STATE, new object[]
						{
							true
						});
						break;
					default:
						return;
					}
				});
				
			}
		}
	}
}
