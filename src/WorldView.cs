/*
 * Connects a world root GameObject to its sub-views (factory, worker, player and car houses,
 * lorry, second lorry, mountain, miner) and passes game actions and queries on to them. SetData
 * must run before anything else: it finds children by config paths, builds each sub-view, starts
 * loading the second lorry through a callback, and ends with InitView. Update is forwarded each
 * frame to the second lorry and miner views, and it also handles bringing the guide arrow back.
 * mineList is filled by RefreshMine and read by GetClosestMine. RefreshTip and RefreshUpgradeTip
 * look through five world unlocks to pick which mine line the house tips show.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Hotfix;
using Il2CppScriptableObject;
using UnityEngine;
using UnityEngine.UI;

public partial class WorldView
{
	/// <summary>
	/// World root given to SetData and cleared by ClearData; UnlockLorry looks up the SecondLorry
	/// child by name under it.
	/// </summary>
	private GameObject itemGO;

	private WorldInfo info;

	private Image imgParkPercent;

	private GameObject parkTip;

	private GameObject parkTipUI;

	private FactoryView factoryView;

	private WorkerHouseView workerHouseView;

	private PlayerHouseView playerHouseView;

	private CarHouseView carHouseView;

	private LorryView lorryView;

	private SecLorryView secLorryView;

	private MountainView mountainView;

	private MinerView minerView;

	private Transform submitPoint1;

	private Transform submitPoint2;

	private Transform mineRoot;

	/// <summary>
	/// Built by RefreshMine, where entry j lines up with the j-th MineParent under mineRoot;
	/// GetClosestMine reads it, so RefreshMine must run before it.
	/// </summary>
	private List<MineProxy> mineList;

	private Transform carSubmitPoint;

	private Transform arrow;

	/// <summary>
	/// Update reads this flag: when it is set and the arrow is inactive, the arrow is turned on
	/// once and the flag is cleared; an active arrow that is tweening clears it too.
	/// </summary>
	private bool canEnableArrow;

	/// <summary>
	/// DigTarget object made by EnableArrowDig; the next call destroys it.
	/// </summary>
	private Transform arrowTarget;

	private Transform AIMovePoint;

	private GameObject autoDrive;

	private GameObject submitTip;

	private GameObject submitTip2;

	/// <summary>
	/// SetData first fills this from the config path and then replaces it with
	/// ShiChangDian/ParkPoint under ReferHolder.World, so the second value is the one kept.
	/// </summary>
	private Transform parkPoint;

	private Transform guideDigPoint;

	private Transform minePointRoot;

	private Transform propRoot;

	private GameObject sellTip2;

	public void SetData(GameObject _itemGO, WorldInfo _info)
	{
		this.itemGO = _itemGO;
		this.info = _info;
		this.imgParkPercent = _itemGO.transform.Find("ImgParkPercent").GetComponent<Image>();
		this.parkTip = _itemGO.transform.Find("ParkTip").gameObject;
		this.parkTipUI = _itemGO.transform.Find("ParkTipUI").gameObject;
		this.factoryView = new FactoryView();
		this.factoryView.SetData(GameTool.FindChildByPath(_itemGO, _info.FactoryPath), this.info.FactoryInfo);
		// Of the three shichang objects, only the top one starts visible; any of them may be
		// absent.
		if (this.factoryView.shichangTop != null)
		{
			this.factoryView.shichangTop.SetActive(true);
		}
		if (this.factoryView.shichangMid != null)
		{
			this.factoryView.shichangMid.SetActive(false);
		}
		if (this.factoryView.shichangEnd != null)
		{
			this.factoryView.shichangEnd.SetActive(false);
		}
		this.workerHouseView = new WorkerHouseView();
		this.workerHouseView.SetData(this, GameTool.FindChildByPath(_itemGO, _info.WorkerHousePath), info.WorkerHouseInfo);
		this.playerHouseView = new PlayerHouseView();
		this.playerHouseView.SetData(GameTool.FindChildByPath(_itemGO, _info.PlayerHousePath));
		this.carHouseView = new CarHouseView();
		this.carHouseView.SetData(GameTool.FindChildByPath(_itemGO, _info.CarHousePath));
		this.lorryView = new LorryView();
		this.lorryView.SetData(GameTool.FindChildByPath(_itemGO, _info.LorryPath));
		this.minerView = new MinerView();
		this.minerView.SetData(GameTool.FindChildByPath(_itemGO, _info.MinerPath), _info.MinerInfo);
		GameObject secLorryGO;
		GameObject self= _itemGO;
		// The second lorry loads through a callback, so secLorryView can still be null while
		// InitView, Update or RefreshTip run; that is why each of them checks it. The callback
		// does the same steps as UnlockLorry.
		_info.SecLorry.LoadInstance(out secLorryGO, () => {
			secLorryView = new SecLorryView();
			secLorryView.SetData(self.transform.Find("SecondLorry"));
			RefreshTip(UsingType.Submit);
			RefreshTip(UsingType.CarDeliverMiner);
			RefreshConfig.AIResetPath(true);
			if (!GameData.MgrIns.GetSecondWorld().openLorry)
			{
				return;
			}
			secLorryView.SetLine1Count(GameData.MgrIns.GetSecondWorld().openLorryData.coalCount);
			if (!GameData.MgrIns.GetSecondWorld().openLorryData.finish)
			{
				return;
			}
			secLorryView.EnableLorryLight(true);
		});
	
		this.mountainView = new MountainView();
		this.mountainView.SetData(GameTool.FindChildByPath(_itemGO, _info.MountainPath), _info.MountainInfo);
		// The mines sit under the config's mine point root.
		this.mineRoot = GameTool.FindChildByPath(_itemGO, _info.MinePointRootPath);
		// In GM test mode the mines start hidden; RefreshMine with isInit turns them on again.
		if (test.GetGMTest())
		{
			this.mineRoot.gameObject.SetActive(false);
		}
		else
		{
			this.mineRoot.gameObject.SetActive(true);
		}
		this.submitPoint1 = GameTool.FindChildByPath(_itemGO, _info.SubmitPoint1);
		this.submitPoint2 = GameTool.FindChildByPath(_itemGO, _info.SubmitPoint2);
		this.propRoot = GameTool.FindChildByPath(_itemGO, _info.PropRoot);
		this.autoDrive = _itemGO.transform.Find("AutoDriveCarAnimationSuper").gameObject;
		this.submitTip = _itemGO.transform.Find("FX_Guide").gameObject;
		this.submitTip.SetActive(false);
		this.submitTip2 = _itemGO.transform.Find("FX_Guide2").gameObject;
		this.submitTip2.SetActive(false);
		this.parkPoint = GameTool.FindChildByPath(_itemGO, _info.ParkPointPath);
		this.guideDigPoint = GameTool.FindChildByPath(_itemGO, _info.GuideDigPoint);
		// Uses the same config path as mineRoot, so both fields hold the same transform.
		this.minePointRoot = GameTool.FindChildByPath(_itemGO, _info.MinePointRootPath);
		this.carSubmitPoint = GameTool.FindChildByPath(_itemGO, _info.CarSubmitPoint);
		this.AIMovePoint = GameTool.FindChildByPath(_itemGO, _info.AIMovePoint);
		this.arrow = GameTool.FindChildByPath(_itemGO, _info.Arrow);
		this.sellTip2 = _itemGO.transform.Find("MoneyTip2").gameObject;
		this.sellTip2.SetActive(false);
		this.parkPoint = ReferHolder.World.transform.Find("ShiChangDian/ParkPoint");
		// Runs after every sub-view and point is set, because InitView and the tip refreshes use
		// them; the player house is put in its Home state last.
		this.EnableMachineFX();
		this.ADOnClickUnLock();
		this.InitView();
		this.playerHouseView.SetState(VehicleState.Home);
	}

	public void EnableADs()
	{
		if (!(this.playerHouseView == null))
		{
			PlayerHouseView playerHouseView = this.playerHouseView;
			if (playerHouseView != null)
			{
				playerHouseView.EnableADs();
			}
		}
	}


	/// <summary>
	/// Rebuilds the second lorry view from the SecondLorry child under itemGO, refreshes both tips
	/// and the AI path, then restores the coal count and light from second-world save data the same
	/// way the load callback does.
	/// </summary>
	public void UnlockLorry(int unlockIndex)
	{
		secLorryView = new SecLorryView();
		secLorryView.SetData(GameTool.FindChildByName(itemGO, "SecondLorry"));
		RefreshTip(UsingType.Submit);
		RefreshTip(UsingType.CarDeliverMiner);
		RefreshConfig.AIResetPath(true);
		if (!GameData.MgrIns.GetSecondWorld().openLorry)
		{
			return;
		}
		secLorryView.SetLine1Count(GameData.MgrIns.GetSecondWorld().openLorryData.coalCount);
		if (!GameData.MgrIns.GetSecondWorld().openLorryData.finish)
		{
			return;
		}
		secLorryView.EnableLorryLight(true);
	}

	/// <summary>
	/// EnableAuto(true) runs first, but RefreshPark(1f) then treats parking as full: the park tip
	/// is hidden, the park UI is shown and auto drive ends up off.
	/// </summary>
	private void SetView()
	{
		this.EnableAuto(true);
		this.EnableArrow(false);
		this.factoryView.EnableConveyor(true);
		this.RefreshPark(1f);
		this.factoryView.EnableProduct(true);
		this.factoryView.EnableWorkerProgress(false);
		this.mountainView.EnableMountainReward(false);
	}

	/// <summary>
	/// Only the root and config are dropped; the sub-views and cached transforms keep their
	/// references.
	/// </summary>
	public void ClearData()
	{
		this.itemGO = null;
		this.info = null;
	}

	public void EnableAuto(bool enable)
	{
		if (this.autoDrive == null)
		{
			return;
		}
		this.autoDrive.SetActive(enable);
	}

	/// <summary>
	/// Each call creates another PropCollectBtnSuper under the world; StopMining reaches only the
	/// first PropBtnCollect found in the world's children and throws if there is none.
	/// </summary>
	public void StartMining()
	{
		UnityEngine.Object.Instantiate<GameObject>(ConfigHelper.Instance.GetPrefab("PropCollectBtnSuper"), ReferHolder.World.transform);
	}

	public void StopMining()
	{
		ReferHolder.World.GetComponentInChildren<PropBtnCollect>().StopMining();
	}

	/// <summary>
	/// When enabled, the arrow is placed at a fixed local pose: 3 up, 4.2 back, turned 90 degrees
	/// about Y, scaled by 1.5.
	/// </summary>
	public void EnableArrow(bool enable)
	{
		if (this.arrow == null)
		{
			return;
		}
		this.arrow.gameObject.SetActive(enable);
		if (enable)
		{
			this.arrow.localPosition = new Vector3(0f, 3f, -4.2f);
			this.arrow.localRotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));
			this.arrow.localScale = 1.5f * Vector3.one;
		}
	}

	/// <summary>
	/// A new DigTarget object is created on every call, even when disabling; the one an earlier
	/// call made is destroyed first, and the new one too when disabling.
	/// </summary>
	public void EnableArrowDig(bool enable)
	{
		if (this.arrow == null)
		{
			return;
		}
		if (this.arrowTarget != null)
		{
			UnityEngine.Object.Destroy(this.arrowTarget.gameObject);
		}
		// The new object has no parent, so guideDigPoint's local position becomes its world
		// position.
		GameObject digTarget = new GameObject("DigTarget");
		digTarget.transform.localPosition = this.guideDigPoint.localPosition;
		this.arrowTarget = digTarget.transform;
		this.arrow.gameObject.SetActive(enable);
		if (enable)
		{
			this.arrow.localPosition = new Vector3(0f, 3f, -4.2f);
			this.arrow.localRotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));
			this.arrow.localScale = 1.5f * Vector3.one;
			return;
		}
		// arrowTarget still points at this destroyed object; at the next call Unity's overloaded
		// null check sees it as null once the destruction has finished.
		UnityEngine.Object.Destroy(this.arrowTarget.gameObject);
	}

	/// <summary>
	/// The owner has to call this every frame, because the sub-views' Update and the arrow handling
	/// below happen only here.
	/// </summary>
	public void Update()
	{
		if (this.secLorryView != null)
		{
			this.secLorryView.Update();
		}
		if (this.minerView != null)
		{
			this.minerView.Update();
		}
		if (this.arrow == null)
		{
			return;
		}
		if (this.arrow.gameObject.activeSelf && DOTween.IsTweening(this.arrow))
		{
			this.canEnableArrow = false;
		}
		if (this.canEnableArrow && !this.arrow.gameObject.activeSelf)
		{
			this.arrow.gameObject.SetActive(true);
			this.canEnableArrow = false;
		}
	}


	/// <summary>
	/// The dig, AI and fly-point paths are refreshed before the sub-views initialise. RefreshTip
	/// returns at once while the worker house is closed, so only an open house gets its tips.
	/// </summary>
	private void InitView()
	{
		RefreshConfig.DigPathFind2(0);
		RefreshConfig.AIResetPath(false);
		RefreshConfig.RefreshFlyPoint();
		this.factoryView.InitView();
		this.workerHouseView.InitView();
		this.playerHouseView.InitView();
		this.carHouseView.InitView();
		this.lorryView.InitView();
		if (this.secLorryView != null)
		{
			this.secLorryView.InitView();
		}
		this.mountainView.InitView();
		this.minerView.InitView();
		if (this.workerHouseView.IsOpen())
		{
			this.RefreshTip(UsingType.Submit);
			this.RefreshTip(UsingType.CarDeliverMiner);
		}
		else
		{
			this.RefreshTip(UsingType.Submit);
		}
		Sound.Instance.Loop3DSound(20000, this.propRoot);
	}

	/// <summary>
	/// A percent of exactly 1 means full: the tip is hidden, the park UI is shown and auto drive is
	/// turned off. For 0.5 the bar fills halfway, the tip shows and auto drive stays on.
	/// DigEnergyUpdate fires with true on every call.
	/// </summary>
	private void RefreshPark(float percent = 0f)
	{
		this.imgParkPercent.fillAmount = percent;
		this.parkTip.SetActive(percent != 1f);
		this.EnableParkUI(percent == 1f);
		if (percent == 1f)
		{
			this.EnableAuto(false);
		}
		else
		{
			this.EnableAuto(true);
		}
		GlobalEventSystem.EventTrigger("DigEnergyUpdate", new object[]
		{
			true
		});
	}

	/// <summary>
	/// enable shows the tip, hides the park UI and turns auto drive off; false does the reverse.
	/// </summary>
	public void EnablePark(bool enable)
	{
		this.parkTip.SetActive(enable);
		this.EnableParkUI(!enable);
		if (enable)
		{
			this.EnableAuto(false);
			return;
		}
		this.EnableAuto(true);
	}

	public Transform GetFlyPoint()
	{
		return this.lorryView.MoneyGainPoint;
	}

	/// <summary>
	/// Compares by reference against each floor's unlockObj and returns null when nothing matches;
	/// GetUpgradeLine and GetFloorByCollect search the same way.
	/// </summary>
	public FloorView GetUnlockLine(GameObject go)
	{
		List<FloorView> allFloor = this.factoryView.GetAllFloor();
		for (int i = 0; i < allFloor.Count; i++)
		{
			if (allFloor[i].unlockObj == go)
			{
				return allFloor[i];
			}
		}
		return null;
	}

	public FloorView GetUpgradeLine(GameObject go)
	{
		List<FloorView> allFloor = this.factoryView.GetAllFloor();
		for (int i = 0; i < allFloor.Count; i++)
		{
			if (allFloor[i].upgradeObj == go)
			{
				return allFloor[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Product goes to the worker house target, Submit to submitPoint1 and Worker to the player
	/// house target; any other type gives null.
	/// </summary>
	public Transform GetTargetPoint(FlyMoneyType type)
	{
		if (type == FlyMoneyType.Product)
		{
			return this.workerHouseView.TargetPoint;
		}
		if (type == FlyMoneyType.Submit)
		{
			return this.submitPoint1;
		}
		if (type == FlyMoneyType.Worker)
		{
			return this.playerHouseView.TargetPoint;
		}
		return null;
	}

	public void EnableFactoryUpgrade()
	{
		this.factoryView.EnableFactoryUpgrade();
	}

	public void EnableCollect(bool enable, GameObject target)
	{
		this.factoryView.EnableCollect(enable);
		if (enable)
		{
			this.SetLine6ToWait();
			target.GetComponent<FloorView>().worker.EnableLineCollect(true);
			this.RefreshTip(UsingType.Submit);
			this.RefreshTip(UsingType.CarDeliverMiner);
		}
		this.EnableSubmitTip(enable, 0);
	}

	/// <summary>
	/// 0 is the car house, 1 the main lorry and 2 the second lorry, which throws if its view has
	/// not been created yet; any other index gives null.
	/// </summary>
	public Transform GetLorryRoot(int lorryIndex)
	{
		if (lorryIndex == 0)
		{
			return this.carHouseView.LorryPoint;
		}
		if (lorryIndex == 1)
		{
			return this.lorryView.LorryPoint;
		}
		if (lorryIndex == 2)
		{
			return this.secLorryView.LorryPoint1;
		}
		return null;
	}

	public void EnableLorryGain(int lorryIndex)
	{
		if (lorryIndex == 0)
		{
			this.carHouseView.EnableLorseLight(true);
		}
		else if (lorryIndex == 1)
		{
			this.lorryView.EnableLightx(true);
		}
		else if (lorryIndex == 2)
		{
			this.secLorryView.EnableLorryLight(true);
		}
		// Sets the saved VIP countdown for this lorry index to 180 and then tells listeners
		// through VipGain.
		GameData.MgrIns.GetSave().vipLoseTime[lorryIndex] = 180;
		GlobalEventSystem.EventTrigger("VipGain", new object[]
		{
			lorryIndex
		});
	}

	public Transform GetWokerCreatePoint()
	{
		return this.workerHouseView.workerPoint;
	}

	/// <summary>
	/// 0 and 1 read the second lorry's two counts; every other index reads the main lorry.
	/// </summary>
	public int GetFloorCurCount(int index)
	{
		if (index == 0)
		{
			return this.secLorryView.GetLorry1Count();
		}
		if (index == 1)
		{
			return this.secLorryView.GetLorry2Count();
		}
		return this.lorryView.GetCurCount();
	}

	public FloorView GetFloor(int index)
	{
		return this.factoryView.GetFloor(index);
	}

	public Transform GetSubmitPoint(int lorryIndex)
	{
		if (lorryIndex == 2)
		{
			return this.submitPoint2;
		}
		return this.submitPoint1;
	}

	/// <summary>
	/// On init the given list becomes mineList itself, so the caller's list also gets the
	/// MineParent proxies added to it: two given entries and three mine parents make five.
	/// Otherwise, entry j of both lists is paired with the j-th MineParent, so both lists must be
	/// at least as long as the parent array.
	/// </summary>
	public void RefreshMine(bool isInit, List<MineProxy> _mineList)
	{
		if (this.mineList == null)
		{
			this.mineList = new List<MineProxy>();
		}
		// Passing true also finds inactive mines, so the indexes stay stable while mineRoot is
		// hidden.
		MineParent[] mineParents = this.mineRoot.GetComponentsInChildren<MineParent>(true);
		if (isInit)
		{
			this.mineList = _mineList;
			this.mountainView.InitView();
			this.mineRoot.gameObject.SetActive(true);
			this.mountainView.EnableMountainReward(false);
			for (int i = 0; i < mineParents.Length; i++)
			{
				this.mineList.Add(mineParents[i].mineProxy);
			}
			return;
		}
		for (int j = 0; j < mineParents.Length; j++)
		{
			if (mineParents[j].mineProxy.sheetIndex == _mineList[j].sheetIndex)
			{
				mineParents[j].NewData(_mineList[j]);
				// The old entry's HasCollectTime is checked before it is replaced by the parent's
				// refreshed proxy.
				if (!this.mineList[j].HasCollectTime)
				{
					mineParents[j].GetOnCollisionExit();
				}
				this.mineList[j] = mineParents[j].mineProxy;
			}
		}
		this.mountainView.SetData();
	}

	/// <summary>
	/// Returns the MinePoint child of the nearest mine that is not cleared. Distances are used as
	/// dictionary keys, so of two mines at exactly the same distance the later one is kept. When
	/// every mine is cleared there is none, and null is returned.
	/// </summary>
	public Transform GetClosestMine(Transform mech)
	{
		if (this.mineList.Count <= 0)
		{
			return null;
		}
		Dictionary<float, int> dictionary = new Dictionary<float, int>();
		for (int i = 0; i < this.mineList.Count; i++)
		{
			if (this.mineList[i].mineStatus != MineStatus.Clear)
			{
				float num = Vector3.Distance(mech.position, this.mineList[i].mineObj.transform.position);
				dictionary[num] = i;
			}
		}
		// Example: distances 4, 2.5 and 7 leave num2 at 2.5, and its index is used. With no
		// uncleared mine the dictionary is empty, num2 stays at MaxValue and the lookup fails.
		float num2 = float.MaxValue;
		using (Dictionary<float, int>.KeyCollection.Enumerator enumerator = dictionary.Keys.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				if (num2 > enumerator.Current)
				{
					num2 = enumerator.Current;
				}
			}
		}
		int index;
		if (!dictionary.TryGetValue(num2, out index))
		{
			return null;
		}
		return this.mineList[index].mineObj.transform.Find("MinePoint");
	}

	public Transform GetCarSubmitPoint()
	{
		return this.carSubmitPoint;
	}

	public Transform GetFirstLineUnlockPoint()
	{
		return this.factoryView.subasSubmitPoint;
	}

	public Transform GetFinishPoint()
	{
		return this.factoryView.factoryEnd;
	}

	public void EnableMachineFX()
	{
		this.factoryView.EnableMachineFX();
	}

	public Transform GetAIMoveRoot()
	{
		return this.AIMovePoint;
	}

	/// <summary>
	/// submitType 0 sets the first tip and any other value sets the second. sellTip2 shows while
	/// either tip is on, and the dig arrow shows only when both are off.
	/// </summary>
	public void EnableSubmitTip(bool enable, int submitType)
	{
		if (submitType == 0)
		{
			this.submitTip.SetActive(enable);
		}
		else
		{
			this.submitTip2.SetActive(enable);
		}
		if (this.submitTip.activeSelf || this.submitTip2.activeSelf)
		{
			this.sellTip2.SetActive(true);
		}
		else
		{
			this.sellTip2.SetActive(false);
		}
		this.EnableArrowDig(!this.submitTip.activeSelf && !this.submitTip2.activeSelf);
	}

	public FloorView GetFloorByCollect(GameObject target)
	{
		List<FloorView> allFloor = this.factoryView.GetAllFloor();
		for (int i = 0; i < allFloor.Count; i++)
		{
			if (allFloor[i].collectObj == target)
			{
				return allFloor[i];
			}
		}
		return null;
	}

	public void SetLine6ToWait()
	{
		this.factoryView.SetLine6ToWait();
	}

	public void CheckConveyorAnim2()
	{
		this.factoryView.CheckConveyorAnim2();
	}

	public void RemoveDigFrag(MineFragProxy frag)
	{
		this.playerHouseView.RefreshCapacity(frag);
	}

	public Transform GetMinerSubmitPoint()
	{
		return this.minerView.PutPoint;
	}

	public void ResetMiner()
	{
		this.carHouseView.ResetCar();
	}

	public void MinerSubmit()
	{
		this.minerView.Submit();
	}

	/// <summary>
	/// The first pass finds the smallest needWorker among unlocks whose first mine fragNumber is
	/// below the second mine's fragMaxNumber; the second pass finds the next larger one. With
	/// eligible needWorkers 3, 5, 5 and 8, it gives 3 and then 5; with none eligible both stay 999.
	/// Every unlock needs at least two mines.
	/// </summary>
	public void RefreshUpgradeTip()
	{
		int minNeedWorker = 999;
		int nextNeedWorker = 999;
		for (int i = 0; i < 5; i++)
		{
			MineProxy firstMine = GameData.MgrIns.GetWorldUnlock(i).mineList[0];
			MineProxy secondMine = GameData.MgrIns.GetWorldUnlock(i).mineList[1];
			if (firstMine.needWorker < minNeedWorker && firstMine.fragNumber < secondMine.fragMaxNumber)
			{
				minNeedWorker = firstMine.needWorker;
			}
		}
		for (int j = 0; j < 5; j++)
		{
			MineProxy firstMine = GameData.MgrIns.GetWorldUnlock(j).mineList[0];
			MineProxy secondMine = GameData.MgrIns.GetWorldUnlock(j).mineList[1];
			if (firstMine.needWorker < nextNeedWorker && firstMine.fragNumber < secondMine.fragMaxNumber && firstMine.needWorker > minNeedWorker)
			{
				nextNeedWorker = firstMine.needWorker;
			}
		}
		TaskWorker suggestWorker = GameData.MgrIns.GetWorker().GetSuggestWorker(nextNeedWorker);
		GameData.MgrIns.GetWorker().SetNextUnlockWorker(nextNeedWorker);
		this.RefreshTip(UsingType.Submit);
		this.RefreshTip(UsingType.CarDeliverMiner);
		GlobalEventSystem.EventTrigger("UpgradeSuccess", new object[]
		{
			(suggestWorker != null) ? suggestWorker.workerID : 0
		});
	}

	/// <summary>
	/// Starts from the main lorry's line and switches to an unlock's first mine when a line that is
	/// not full needs more workers and that mine is not full. Any not-full second-lorry line that
	/// needs more workers also causes the switch. A full result shows Tip2; otherwise the line is
	/// shown with Tip1.
	/// </summary>
	public void RefreshTip(UsingType type)
	{
		if (!this.workerHouseView.IsOpen())
		{
			return;
		}
		if (type == UsingType.Submit)
		{
			MineProxy minerLine = this.lorryView.MinerLine;
			List<MineProxy> secLorryLines = new List<MineProxy>();
			if (GameData.MgrIns.GetSecondWorld().openLorry && this.secLorryView != null)
			{
				// The second lorry's lines are compared only when it is saved as open and its view
				// has loaded; the load callback refreshes the tips again.
				secLorryLines.AddRange(this.secLorryView.MinerLine);
			}
			for (int i = 0; i < 5; i++)
			{
				MineProxy firstMine = GameData.MgrIns.GetWorldUnlock(i).mineList[0];
				MineProxy secondMine = GameData.MgrIns.GetWorldUnlock(i).mineList[1];
				if (minerLine.needWorker > firstMine.needWorker && minerLine.fragNumber < minerLine.fragMaxNumber && firstMine.fragNumber < secondMine.fragMaxNumber)
				{
					minerLine = firstMine;
				}
				for (int j = 0; j < secLorryLines.Count; j++)
				{
					if (secLorryLines[j].needWorker > firstMine.needWorker && secLorryLines[j].fragNumber < secLorryLines[j].fragMaxNumber && firstMine.fragNumber < secondMine.fragMaxNumber)
					{
						minerLine = firstMine;
					}
				}
			}
			if (minerLine.fragNumber >= minerLine.fragMaxNumber)
			{
				this.workerHouseView.SetTip2(true);
			}
			else
			{
				this.workerHouseView.SetTip1(minerLine);
			}
		}
		if (type == UsingType.CarDeliverMiner)
		{
			// Differs from Submit: the first mine is compared against its own fragMaxNumber, and
			// the tip goes to the player house instead of the worker house.
			MineProxy minerLine = this.lorryView.MinerLine;
			List<MineProxy> secLorryLines = new List<MineProxy>();
			if (GameData.MgrIns.GetSecondWorld().openLorry && this.secLorryView != null)
			{
				secLorryLines.AddRange(this.secLorryView.MinerLine);
			}
			for (int k = 0; k < 5; k++)
			{
				MineProxy firstMine = GameData.MgrIns.GetWorldUnlock(k).mineList[0];
				if (minerLine.needWorker > firstMine.needWorker && minerLine.fragNumber < minerLine.fragMaxNumber && firstMine.fragNumber < firstMine.fragMaxNumber)
				{
					minerLine = firstMine;
				}
				for (int l = 0; l < secLorryLines.Count; l++)
				{
					if (secLorryLines[l].needWorker > firstMine.needWorker && secLorryLines[l].fragNumber < secLorryLines[l].fragMaxNumber && firstMine.fragNumber < firstMine.fragMaxNumber)
					{
						minerLine = firstMine;
					}
				}
			}
			if (minerLine.fragNumber >= minerLine.fragMaxNumber)
			{
				this.playerHouseView.SetTip2(true);
				return;
			}
			this.playerHouseView.SetTip1(minerLine);
		}
	}
}
