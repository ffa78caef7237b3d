/*
 * Owns the one active WorldView and acts as the bridge between the global event system and it.
 * Init starts an asynchronous world load whose callback fills the view, then registers named
 * events whose handlers unpack object[] payloads by fixed position and forward them to the view.
 * The public getters below delegate to the same view, so both paths share curView and assume the
 * load callback has already run SetData. Clear removes the event registrations again, and Update
 * passes the per-frame tick down.
 */
using System;
using System.Collections.Generic;
using Hotfix;
using Il2CppScriptableObject;
using UnityEngine;

public partial class WorldViewMgr : Singleton<WorldViewMgr>
{
	/// <summary>
	/// The active world view. It is set in InitView, but its SetData runs only in the load
	/// callback, and most handlers read it without a null check.
	/// </summary>
	private WorldView curView;

	/// <summary>
	/// The view is built before the events are registered, and the closing EnableArrow call with
	/// null does nothing.
	/// </summary>
	public void Init()
	{
		this.InitView();
		this.InitMsg();
		this.EnableArrow(null);
	}

	/// <summary>
	/// Clear calls ClearMsg alone and leaves curView in place, so the getters still reach the last
	/// view after the events are removed.
	/// </summary>
	public void Clear()
	{
		this.ClearMsg();
	}

	/// <summary>
	/// Each handler casts payload elements by position, so a raiser must pass the listed types in
	/// the listed order. Unboxing a wrong type throws InvalidCastException, and unboxing a null
	/// element throws NullReferenceException.
	/// </summary>
	private void InitMsg()
	{
		GlobalEventSystem.AddEvent("EnableArrowDig", new Action<object[]>(this.EnableArrowDig), false);
		GlobalEventSystem.AddEvent("UpgradeSuccess", new Action<object[]>(this.UpgradeSuccess), false);
		GlobalEventSystem.AddEvent("ProductCoinChange", new Action<object[]>(this.ProductCoinChange), false);
		GlobalEventSystem.AddEvent("EnableArrow", new Action<object[]>(this.EnableArrow), false);
		GlobalEventSystem.AddEvent("RefreshWorld", new Action<object[]>(this.RefreshWorld), false);
		GlobalEventSystem.AddEvent("RefreshMine", new Action<object[]>(this.RefreshMine), false);
		GlobalEventSystem.AddEvent("EnableLorryGain", new Action<object[]>(this.EnableLorryGain), false);
		GlobalEventSystem.AddEvent("EnableCollect", new Action<object[]>(this.EnableCollect), false);
		GlobalEventSystem.AddEvent("EnableFactoryUpgrade", new Action<object[]>(this.EnableFactoryUpgrade), false);
		GlobalEventSystem.AddEvent("MinerSubmit", new Action<object[]>(this.MinerSubmit), false);
		GlobalEventSystem.AddEvent("EnableADs", new Action<object[]>(this.EnableADs), false);
		GlobalEventSystem.AddEvent("ResetMiner", new Action<object[]>(this.ResetMiner), false);
		GlobalEventSystem.AddEvent("RemoveDigFrag", new Action<object[]>(this.RemoveDigFrag), false);
		GlobalEventSystem.AddEvent("UnlockLorry", new Action<object[]>(this.UnlockLorry), false);
		GlobalEventSystem.AddEvent("CheckConveyorAnim2", new Action<object[]>(this.CheckConveyorAnim2), false);
		GlobalEventSystem.AddEvent("SetLine6ToWait", new Action<object[]>(this.SetLine6ToWait), false);
		GlobalEventSystem.AddEvent("EnableSubmitTip", new Action<object[]>(this.EnableSubmitTip), false);
		GlobalEventSystem.AddEvent("UseAD", new Action<object[]>(this.UseAD), false);
		GlobalEventSystem.AddEvent("EnableMachineFX", new Action<object[]>(this.EnableMachineFX), false);
		// EnableArrow is registered a second time here, so one event may call the handler twice if
		// duplicates are allowed.
		GlobalEventSystem.AddEvent("EnableArrow", new Action<object[]>(this.EnableArrow), false);
		GlobalEventSystem.AddEvent("GetOnCar", new Action<object[]>(this.GetOnCar), false);
	}


	/// <summary>
	/// The payload is not read here, including the floor id that RefreshWorld type 3 sends with
	/// this event.
	/// </summary>
	private void UpgradeSuccess(object[] _objs)
	{
		this.curView.RefreshUpgradeTip();
	}

	/// <summary>
	/// The payload is not read; both tip kinds are recomputed from the current save data.
	/// </summary>
	private void ProductCoinChange(object[] _objs)
	{
		this.curView.RefreshTip(UsingType.Submit);
		this.curView.RefreshTip(UsingType.CarDeliverMiner);
	}

	private void MinerSubmit(object[] _objs)
	{
		this.curView.MinerSubmit();
	}

	private void EnableArrowDig(object[] _objs)
	{
		bool isDig = (bool)_objs[0];
		// When global 17's player value contains "1", the arrow depends only on the DirecMultiple
		// task type. Otherwise the dig flag, or the long idle-state check, decides both the arrow
		// and the dig target.
		if (ConfigHelper.Instance.GetGlobal(17).playerValue.Contains("1"))
		{
			// In this branch only the arrow changes; the dig target keeps whatever the last
			// EnableArrowDig call on the view left.
			this.curView.EnableArrow(GameData.MgrIns.GetTask().CheckTaskType(TaskType.DirecMultiple));
			return;
		}
		// With isDig true, short-circuiting skips every lookup after it. Otherwise all of these
		// must hold: floors 0, 2 and 6 have no worker, are not in their unlock or upgrade state,
		// and show their collect objects. A worker must come back from GetAvailableWorker(3), and
		// lorry roots 0 and 1 must both be null. The first world's lorry must be open and the
		// second world's not, and the product list must be empty.
		bool enable = isDig || (!GameData.MgrIns.GetTask().CheckTaskType(TaskType.DirecMultiple) && this.curView.GetFloor(0).workerProxy == null && !this.curView.GetFloor(0).IsFirstUnlockLine && this.curView.GetFloor(0).collectObj.activeSelf && this.curView.GetFloor(2).workerProxy == null && !this.curView.GetFloor(2).IsMiddleUnlockLine && this.curView.GetFloor(2).collectObj.activeSelf && this.curView.GetFloor(6).workerProxy == null && !this.curView.GetFloor(6).IsUpgradeLine && this.curView.GetFloor(6).collectObj.activeSelf && GameData.MgrIns.GetWorker().GetAvailableWorker(3) != null && this.curView.GetLorryRoot(0) == null && this.curView.GetLorryRoot(1) == null && GameData.MgrIns.GetWorld().openLorry && !GameData.MgrIns.GetSecondWorld().openLorry && GameData.MgrIns.GetMoney().productList.Count == 0);
		this.curView.EnableArrow(enable);
		this.curView.EnableArrowDig(enable);
	}

	private void EnableADs(object[] _objs)
	{
		this.curView.EnableADs();
	}

	private void ResetMiner(object[] _objs)
	{
		this.curView.ResetMiner();
	}

	/// <summary>
	/// A null payload is ignored; otherwise the first element must be a MineFragProxy.
	/// </summary>
	private void RemoveDigFrag(object[] _objs)
	{
		if (_objs != null)
		{
			MineFragProxy frag = (MineFragProxy)_objs[0];
			this.curView.RemoveDigFrag(frag);
		}
	}

	/// <summary>
	/// The payload is not null-checked and its first element must be a boxed int.
	/// </summary>
	private void UnlockLorry(object[] _objs)
	{
		int unlockIndex = (int)_objs[0];
		this.curView.UnlockLorry(unlockIndex);
	}

	private void CheckConveyorAnim2(object[] _objs)
	{
		this.curView.CheckConveyorAnim2();
	}

	private void SetLine6ToWait(object[] _objs)
	{
		this.curView.SetLine6ToWait();
	}

	/// <summary>
	/// Submit tips stay hidden during a fuben challenge and on first gold. The event needs a bool
	/// followed by an int.
	/// </summary>
	private void EnableSubmitTip(object[] _objs)
	{
		bool enable = (bool)_objs[0];
		int submitType = (int)_objs[1];
		// The casts above run before this check, so a malformed payload throws even while the tips
		// would be suppressed.
		if (GameData.MgrIns.GetWorld().fubenChallenge || GameData.MgrIns.IsFirstGold())
		{
			return;
		}
		this.curView.EnableSubmitTip(enable, submitType);
	}

	/// <summary>
	/// The first nine ad types only set a local index that is then never read. Each remaining type
	/// calls its own reward, and an unknown type does nothing.
	/// </summary>
	private void UseAD(object[] _objs)
	{
		// A null or empty payload returns before the cast, so no reward is given.
		if (_objs == null || _objs.Length < 1)
		{
			return;
		}
		UseADType useADType = (UseADType)_objs[0];
		int index = 0;
		if (useADType == UseADType.FactoryCollect)
		{
			index = 0;
		}
		else if (useADType == UseADType.AddMoney)
		{
			index = 1;
		}
		else if (useADType == UseADType.AddCapacity)
		{
			index = 2;
		}
		else if (useADType == UseADType.AddRange)
		{
			index = 3;
		}
		else if (useADType == UseADType.AddBatchPickCapacity)
		{
			index = 4;
		}
		else if (useADType == UseADType.AddLoadWorker)
		{
			index = 5;
		}
		else if (useADType == UseADType.LorryWork1)
		{
			index = 6;
		}
		else if (useADType == UseADType.LorryWork2)
		{
			index = 7;
		}
		else if (useADType == UseADType.Achievement)
		{
			index = 8;
		}
		else
		{
			// Each dig-speed colour maps to the RewardMgr method of the same colour.
			if (useADType == UseADType.DigGreenSpeed)
			{
				MbSingleton<RewardMgr>.Ins.DigGreenSpeed();
				return;
			}
			if (useADType == UseADType.DigBlueSpeed)
			{
				MbSingleton<RewardMgr>.Ins.DigBlueSpeed();
				return;
			}
			if (useADType == UseADType.DigPurpleSpeed)
			{
				MbSingleton<RewardMgr>.Ins.DigPurpleSpeed();
				return;
			}
			if (useADType == UseADType.DigYellowSpeed)
			{
				MbSingleton<RewardMgr>.Ins.DigYellowSpeed();
				return;
			}
			if (useADType == UseADType.DigRedSpeed)
			{
				MbSingleton<RewardMgr>.Ins.DigRedSpeed();
				return;
			}
			if (useADType == UseADType.SoldFloor)
			{
				MbSingleton<RewardMgr>.Ins.SoldFloor();
				return;
			}
			if (useADType == UseADType.UpgradePackage)
			{
				MbSingleton<RewardMgr>.Ins.UpgradePackage();
				return;
			}
			if (useADType == UseADType.SuperPickage)
			{
				MbSingleton<RewardMgr>.Ins.SuperPickage();
				return;
			}
			if (useADType == UseADType.OpenYellow)
			{
				MbSingleton<RewardMgr>.Ins.OpenYellow();
				return;
			}
			if (useADType == UseADType.OpenRed)
			{
				MbSingleton<RewardMgr>.Ins.OpenRed();
				return;
			}
			if (useADType == UseADType.RoutineTask)
			{
				MbSingleton<RewardMgr>.Ins.RoutineTask();
				return;
			}
			if (useADType == UseADType.OpenGreenByTask)
			{
				MbSingleton<RewardMgr>.Ins.OpenGreenByTask();
				return;
			}
			if (useADType == UseADType.SpeedUpWorker)
			{
				MbSingleton<RewardMgr>.Ins.SpeedUpWorker();
				return;
			}
			if (useADType == UseADType.ExchangeLabour)
			{
				MbSingleton<RewardMgr>.Ins.ExchangeLabour();
				return;
			}
			// These four types share ExchangeItem and pass their own ad type through, so RewardMgr
			// tells them apart.
			if (useADType == UseADType.NormalTask)
			{
				MbSingleton<RewardMgr>.Ins.ExchangeItem(UseADType.NormalTask);
				return;
			}
			if (useADType == UseADType.VipTask)
			{
				MbSingleton<RewardMgr>.Ins.ExchangeItem(UseADType.VipTask);
				return;
			}
			if (useADType == UseADType.PickReward)
			{
				MbSingleton<RewardMgr>.Ins.ExchangeItem(UseADType.PickReward);
				return;
			}
			if (useADType == UseADType.MillReward)
			{
				MbSingleton<RewardMgr>.Ins.ExchangeItem(UseADType.MillReward);
				return;
			}
			// DigReward is the one type here whose RewardMgr call has a different name,
			// DigBigItem.
			if (useADType == UseADType.DigReward)
			{
				MbSingleton<RewardMgr>.Ins.DigBigItem();
				return;
			}
			if (useADType == UseADType.TaskSecondWorker)
			{
				MbSingleton<RewardMgr>.Ins.TaskSecondWorker();
				return;
			}
			if (useADType == UseADType.FatigueWastage)
			{
				MbSingleton<RewardMgr>.Ins.FatigueWastage();
				return;
			}
			if (useADType == UseADType.OpenMax)
			{
				MbSingleton<RewardMgr>.Ins.OpenMax();
				return;
			}
			if (useADType == UseADType.GetMyteryItem)
			{
				MbSingleton<RewardMgr>.Ins.GetMyteryItem();
				return;
			}
			if (useADType == UseADType.PickSelectAward)
			{
				MbSingleton<RewardMgr>.Ins.PickSelectAward();
				return;
			}
			if (useADType == UseADType.MillSelectAward)
			{
				MbSingleton<RewardMgr>.Ins.MillSelectAward();
				return;
			}
			if (useADType == UseADType.DigSelectAward)
			{
				MbSingleton<RewardMgr>.Ins.DigSelectAward();
				return;
			}
			if (useADType == UseADType.ShopSelectAward)
			{
				MbSingleton<RewardMgr>.Ins.ShopSelectAward();
				return;
			}
			if (useADType == UseADType.OpenWorldSelectAward)
			{
				MbSingleton<RewardMgr>.Ins.OpenWorldSelectAward();
				return;
			}
			if (useADType == UseADType.CrystalGrownUp)
			{
				MbSingleton<RewardMgr>.Ins.CrystalGrownUp();
				return;
			}
			if (useADType == UseADType.CrystalBreak)
			{
				MbSingleton<RewardMgr>.Ins.CrystalBreak();
				return;
			}
			// Gang4 and Gang11 map to GetVipItem1 and GetVipItem2 respectively.
			if (useADType == UseADType.Gang4)
			{
				MbSingleton<RewardMgr>.Ins.GetVipItem1();
				return;
			}
			if (useADType == UseADType.Gang11)
			{
				MbSingleton<RewardMgr>.Ins.GetVipItem2();
				return;
			}
			if (useADType == UseADType.ClickBuyGold)
			{
				MbSingleton<RewardMgr>.Ins.ClickBuyGold();
				return;
			}
			if (useADType == UseADType.PunchOut)
			{
				MbSingleton<RewardMgr>.Ins.PunchOut();
				return;
			}
			// StoreMoney skips this block and reaches the StoreMoney call after it. TimeMachine
			// calls TimeMachineValue, and any other type returns without a reward.
			if (useADType != UseADType.StoreMoney)
			{
				if (useADType == UseADType.TimeMachine)
				{
					WorldMgr.Instance.TimeMachineValue();
				}
				return;
			}
			WorldMgr.Instance.StoreMoney();
		}
	}

	private void EnableMachineFX(object[] _objs)
	{
		this.curView.EnableMachineFX();
	}

	/// <summary>
	/// Unlike most handlers here, this one checks both the payload and curView, and it ignores the
	/// event in GM test mode.
	/// </summary>
	private void EnableArrow(object[] _objs)
	{
		if (!test.GetGMTest())
		{
			if (_objs != null)
			{
				bool enable = (bool)_objs[0];
				if (this.curView != null)
				{
					this.curView.EnableArrow(enable);
				}
			}
		}
	}

	/// <summary>
	/// The null check covers ticks that arrive before Init has created the view.
	/// </summary>
	public void Update()
	{
		if (this.curView != null)
		{
			this.curView.Update();
		}
	}

	/// <summary>
	/// Every pass of the loop reads only _objs[0] and _objs[1], so the chosen action runs once per
	/// element of the array. For example, a two-element array runs it twice. At least two elements
	/// are required.
	/// </summary>
	private void RefreshWorld(object[] _objs)
	{
		if (_objs != null)
		{
			for (int i = 0; i < _objs.Length; i++)
			{
				// Types 0 and 4 both refresh the tips. Type 1 hides the park tip and turns
				// auto-drive on, type 2 shows the tip and turns auto-drive off, and type 5 only
				// turns auto-drive on. Any other type does nothing.
				int type = (int)_objs[0];
				FlyMoneyType flyMoneyType = (FlyMoneyType)_objs[1];
				if (type == 0)
				{
					this.curView.RefreshTip(UsingType.Submit);
					this.curView.RefreshTip(UsingType.CarDeliverMiner);
				}
				else if (type == 1)
				{
					this.curView.EnablePark(false);
				}
				else if (type == 2)
				{
					this.curView.EnablePark(true);
				}
				else if (type == 3)
				{
					// Type 3 raises UpgradeSuccess with the id of floor 4.
					GlobalEventSystem.EventTrigger("UpgradeSuccess", new object[]
					{
						this.curView.GetFloor(4).factoryInfo.id
					});
				}
				else if (type == 4)
				{
					this.curView.RefreshTip(UsingType.Submit);
					this.curView.RefreshTip(UsingType.CarDeliverMiner);
				}
				else if (type == 5)
				{
					this.curView.EnableAuto(true);
				}
			}
		}
	}

	/// <summary>
	/// With isInit true the passed list becomes the view's own mine list and is filled from the
	/// scene. With false, entries are matched to scene mines by index.
	/// </summary>
	private void RefreshMine(object[] _objs)
	{
		if (_objs != null)
		{
			bool isInit = (bool)_objs[0];
			List<MineProxy> mineList = (List<MineProxy>)_objs[1];
			this.curView.RefreshMine(isInit, mineList);
		}
	}

	/// <summary>
	/// The index both picks which lorry lights up and indexes the save's vipLoseTime array inside
	/// the view.
	/// </summary>
	private void EnableLorryGain(object[] _objs)
	{
		if (_objs != null)
		{
			int index = (int)_objs[0];
			this.curView.EnableLorryGain(index);
		}
	}

	/// <summary>
	/// When enable is true, target must carry a FloorView component, because the view reads its
	/// worker.
	/// </summary>
	private void EnableCollect(object[] _objs)
	{
		if (_objs != null)
		{
			bool enable = (bool)_objs[0];
			GameObject target = (GameObject)_objs[1];
			this.curView.EnableCollect(enable, target);
		}
	}

	/// <summary>
	/// The payload is only checked for null; none of its elements is read.
	/// </summary>
	private void EnableFactoryUpgrade(object[] _objs)
	{
		if (_objs != null)
		{
			this.curView.EnableFactoryUpgrade();
		}
	}

	/// <summary>
	/// The payload is three elements: the forklift GameObject, the lorry index as an int, and the
	/// worldPositionStays flag.
	/// </summary>
	private void GetOnCar(object[] _objs)
	{
		if (_objs != null)
		{
			GameObject forklift = (GameObject)_objs[0];
			int lorryIndex = (int)_objs[1];
			bool worldPositionStays = (bool)_objs[2];
			this.curView.GetOnCar(forklift, lorryIndex, worldPositionStays);
		}
	}

	/// <summary>
	/// Only city 10003 is loaded. If its world config is missing, curView stays an empty view whose
	/// fields are never set.
	/// </summary>
	private void InitView()
	{
		// curView is assigned before the asynchronous load, so handlers that run early find a
		// WorldView whose fields stay null until SetData runs in the callback.
		this.curView = new WorldView();
		UnLockCityView unLockCityView = GameData.MgrIns.GetWorld().GetUnLockCityView(10003);
		WorldInfo info = ConfigHelper.Instance.GetWorldInfo(unLockCityView.unlockShichang.ID);
		if (info == null)
		{
			return;
		}
		GameObject worldGO;
		// SetData, the initial mine scan and the WorldViewInit event all run inside this callback,
		// in that order.
		info.LoadInstance(out worldGO, () => {
			// The hidden market object is turned on before SetData, which searches under the world
			// root for the children it needs.
			Transform hideShichang = ReferHolder.World.transform.Find("ShiChangDian/HideShichang");
			if (hideShichang != null)
			{
				hideShichang.gameObject.SetActive(true);
			}
			// The scene root handed to SetData is ReferHolder.World, the same root the hidden
			// market lookup above searched.
			curView.SetData(ReferHolder.World, info);
			// A fresh empty list is passed with isInit true, so it ends up holding exactly the
			// MineParent proxies found under the mine root. Later non-init calls rely on this
			// ordering.
			curView.RefreshMine(true, new List<MineProxy>());
			// The event is raised only after the view and its mine list are ready, so listeners
			// can query the getters below.
			GlobalEventSystem.EventTrigger("WorldViewInit", new object[]
			{
				unLockCityView.unlockShichang
			});
		});
	}

	/// <summary>
	/// These getters forward to curView without a null check and expect the world load to have
	/// completed.
	/// </summary>
	public Transform GetFlyPoint()
	{
		return this.curView.GetFlyPoint();
	}

	public FloorView GetUnlockLine(GameObject go)
	{
		return this.curView.GetUnlockLine(go);
	}

	public FloorView GetUpgradeLine(GameObject go)
	{
		return this.curView.GetUpgradeLine(go);
	}

	public Transform GetTargetPoint(FlyMoneyType type)
	{
		return this.curView.GetTargetPoint(type);
	}

	public Transform GetLorryRoot(int lorryIndex)
	{
		return this.curView.GetLorryRoot(lorryIndex);
	}

	public Transform GetWokerCreatePoint()
	{
		return this.curView.GetWokerCreatePoint();
	}

	public int GetFloorCurCount(int index)
	{
		return this.curView.GetFloorCurCount(index);
	}

	public FloorView GetFloor(int index)
	{
		return this.curView.GetFloor(index);
	}

	public Transform GetSubmitPoint(int lorryIndex)
	{
		return this.curView.GetSubmitPoint(lorryIndex);
	}

	/// <summary>
	/// This relies on the mine list that the initial RefreshMine set in the load callback.
	/// </summary>
	public Transform GetClosestMine(Transform mech)
	{
		return this.curView.GetClosestMine(mech);
	}

	public Transform GetCarSubmitPoint()
	{
		return this.curView.GetCarSubmitPoint();
	}


	/// <summary>
	/// This is the public path to the same park toggle that RefreshWorld types 1 and 2 use.
	/// </summary>
	public void EnablePark(bool enable)
	{
		this.curView.EnablePark(enable);
	}

	public Transform GetFirstLineUnlockPoint()
	{
		return this.curView.GetFirstLineUnlockPoint();
	}

	public Transform GetFinishPoint()
	{
		return this.curView.GetFinishPoint();
	}

	public Transform GetAIMoveRoot()
	{
		return this.curView.GetAIMoveRoot();
	}

	public FloorView GetFloorByCollect(GameObject target)
	{
		return this.curView.GetFloorByCollect(target);
	}

	/// <summary>
	/// This is the only getter that checks for a missing view and returns null.
	/// </summary>
	public Transform GetMinerSubmitPoint()
	{
		if (this.curView == null)
		{
			return null;
		}
		return this.curView.GetMinerSubmitPoint();
	}
}
