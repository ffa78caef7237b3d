using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Counters, capacities and mode flags have private setters, so only this class's methods change
/// them (capacity and enableGold, which PlayerMgr sets, excepted); other code reads them or
/// subscribes to the public Action fields.
/// </summary>
public class PlayerInfo
{
	// Fields
	public const float MAN_ROTATE_TIME = 0.1f;
	/// <summary>
	/// A rate, unlike MAN_ROTATE_TIME, which is a duration, so the two cannot be swapped for each
	/// other.
	/// </summary>
	public const float CAR_ROTATE_SPEED = 120f;
	public const float CAR_MOVE_SPEED = 5f;
	private const float MAN_ITEM_Y = 0.5f;
	private const float MAN_ITEM_Z = 1.3f;
	/// <summary>
	/// The default speeds stay private; callers read the current values through manMoveSpeed and
	/// carMoveSpeed.
	/// </summary>
	private const float DEFAULT_MAN_SPEED = 9.75f;
	private const float DEFAULT_CAR_SPEED = 6.5f;
	private const float DEFAULT_CREATE_TIME = 1.5f;
	private const float DEFAULT_PEOPLE_DIG_TIME = 5f;
	private int manDigMax;
	private bool canCountManDig;
	private float manDigTimer;
	private float manDigDuration;
	private int carMaxCapacity;
	private bool canCountCar;
	private float getOnTimer;
	private float getOnDuration;
	/// <summary>
	/// Public Action fields, not events, so any holder can replace or clear the subscriber list
	/// with a plain assignment.
	/// </summary>
	public Action<float, bool> refreshGetOn;
	private bool canCreateMine;
	private float createDuration;
	private float createTimer;
	public Action createMine;
	public Action carMaxAction;
	public Action manMaxAction;
	public Action refreshMineAction;
	public Action addDigStone;
	private bool isPayingCash;
	private bool isCarSlow;
	private bool isManSlow;

	// Properties
	public int manMaxCapacity { get; private set; }
	public int curManDigCount { get; private set; }
	public bool isMove { get; private set; }
	public float manMoveSpeed
	{
		get;
		private set;
	}
	public float carMoveSpeed { get; private set; }
	public bool isCarAuto
	{
		get;
		private set;
	}
	public bool isAutoMove { get; private set; }
	public bool isSubmitting { get; private set; }
	public bool isCollecting { get; private set; }
	public float rotateSpeed { get; private set; }
	public int carCurCapacity { get; private set; }
	public int manCurCapacity { get; private set; }
	/// <summary>
	/// This flag and enableGold have public setters; the other modes change only through their Set
	/// methods.
	/// </summary>
	public bool IsPayingCash { get { return isPayingCash; } set { isPayingCash = value; } }
	public bool isGolden { get; private set; }

	// Methods
	public void Reset() { }
	public void RefreshData() { RefreshBackpack(TeamType.Person); RefreshBackpack(TeamType.Golden); }
	public void RefreshSpeed() { }
	public float GetMiningSpeed() { return 0f; }
	public void Update() { }
	public void AddManDig(bool isAdd) { }
	public void EnableMove(bool enable) { }
	public Vector3 GetManItemPos(int index) { return default(Vector3); }
	public void SetCountCar(bool enable, bool _isGolden) { }
	public void EnableCreate(bool enable) { }
	public void AddCarCapacity(bool isAdd) { }
	public void AddManCapacity(bool isAdd) { }
	public bool CarCheckMax() { return false; }
	public bool CheckCarryMax() { return false; }
	public bool CheckDigMax() { return false; }
	public Vector3 GetPos(int index) { return default(Vector3); }
	public void SetCarAuto(bool enable) { }
	public void SetAutoMove(bool enable) { }
	public void SetSubmit(bool enable) { }
	public void SetCollecting(bool enable) { }
	public void SetSlow(bool enable) { }
	public void SetPeopleSlow(bool enable) { }
	public bool CheckPeopleDigMax() { return false; }
	public void SetManDig(bool enable) { }
	public int capacity { get; set; }
	public bool enableGold { get; set; }
	public void Init() { ResetData(); }
	public void ResetData() { manCurCapacity = 0; carCurCapacity = 0; enableGold = false; RefreshData(); }
	/// <summary>
	/// The person backpack takes on the current capacity; the golden one turns golden when gold is enabled.
	/// </summary>
	public void RefreshBackpack(TeamType type) { if (type == TeamType.Person) manMaxCapacity = capacity; else isGolden = enableGold; }
	public void UseDigFrag(int count) { manCurCapacity = Math.Max(0, manCurCapacity - count); }
	public bool CheckCanEnableGolden() { return !isGolden; }
	public bool CheckPeopleMax() { return manCurCapacity >= capacity; }
}
