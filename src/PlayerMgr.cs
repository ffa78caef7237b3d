/*
 * Holds the player's view, its backpack data in a PlayerInfo and the car at child index 0 of the
 * car list root, and reacts to game messages that reset, refresh or extend them. Init must run
 * first: InitPlayer creates the view, info and car references that the handlers and getters use,
 * and then InitMsg subscribes the handlers. Clear unsubscribes the same set. Rewarded-ad callbacks
 * turn on isGoldenOn and info.enableGold, then broadcast StartSubmit or SubmitFinish. OnUpdate
 * reads the mouse: in car mode it steers the car, and on foot it turns the player by the drag
 * offset while canCtrl is true.
 */
using DG.Tweening;
using UnityEngine;

public class PlayerMgr : Singleton<PlayerMgr>
{
    //player
    private PlayerView playerView;
    /// <summary>
    /// Backpack and capacity data, created in InitPlayer and reset by ResetData and RefreshWorld.
    /// </summary>
    private PlayerInfo info;
    /// <summary>
    /// Gates only the steering step in OnUpdate; pressing and releasing still stop the player while
    /// it is false. It starts true in InitPlayer and changes through SetCanCtrl.
    /// </summary>
    public bool canCtrl { get; private set; }
    /// <summary>
    /// Set true by InitPlayer and ResetData; nothing in this class reads it or sets it false.
    /// </summary>
    public bool isFirstSubmit;
    /// <summary>
    /// Turned on by EnableGolden, by the stored UseGolden flag, or by a successful reward callback,
    /// and turned off by ResetData. It is kept apart from info.enableGold, which ContinuePay sets
    /// before any reward result.
    /// </summary>
    private bool isGoldenOn;
    /// <summary>
    /// GetCar returns null and CheckCarAuto returns false when this is missing, while the input
    /// paths call it directly.
    /// </summary>
    private CarView carView;
    /// <summary>
    /// Chooses car steering or on-foot steering in OnUpdate and the pointer handlers; only
    /// SwitchMode writes it.
    /// </summary>
    public PlayerMode mode { get; private set; }

    //PC test
    Vector2 startPos;
    /// <summary>
    /// Press and current pointer positions; on foot the steering offset is curPos minus startPos.
    /// </summary>
    Vector2 curPos;

    #region Init

    /// <summary>
    /// InitPlayer runs first so that info, playerView and carView exist before any subscribed
    /// handler can fire.
    /// </summary>
    public void Init()
    {
        InitPlayer();
        InitMsg();
    }
    public void Clear()
    {
        ClearMsg();
    }

    /// <summary>
    /// Each listener added here has a matching RemoveListener in ClearMsg. When adding a message,
    /// update both lists, or the handler stays subscribed after Clear.
    /// </summary>
    public void InitMsg()
    {
        MsgMgr.Instance.AddListener(MsgName.UnlockMining, UnlockMining);
        MsgMgr.Instance.AddListener(MsgName.RefreshMine, RefreshMine);
        MsgMgr.Instance.AddListener(MsgName.RefreshGoldenUI, RefreshGoldenUI);
        MsgMgr.Instance.AddListener(MsgName.EnableGolden, EnableGolden);
        MsgMgr.Instance.AddListener(MsgName.ResetData, ResetData);
        MsgMgr.Instance.AddListener(MsgName.ResetPlayerTriggerType, ResetPlayerTriggerType);
        MsgMgr.Instance.AddListener(MsgName.RemoveDigFrag, RemoveDigFrag);
        MsgMgr.Instance.AddListener(MsgName.ContinueCollect, ContinueCollect);
        MsgMgr.Instance.AddListener(MsgName.CheckContinueSubmit, CheckContinueSubmit);
        MsgMgr.Instance.AddListener(MsgName.UseAD, UseAD);
        MsgMgr.Instance.AddListener(MsgName.StopMove, StopMove);
        MsgMgr.Instance.AddListener(MsgName.RefreshWorld, RefreshWorld);
        MsgMgr.Instance.AddListener(MsgName.AddManCapacity, AddManCapacity);
        MsgMgr.Instance.AddListener(MsgName.ContinuePay, ContinuePay);
        MsgMgr.Instance.AddListener(MsgName.ParkCar, ParkCar);
        MsgMgr.Instance.AddListener(MsgName.RefreshData, RefreshData);
        MsgMgr.Instance.AddListener(MsgName.AddCarCapacity, AddCarCapacity);
        MsgMgr.Instance.AddListener(MsgName.FinishDig, FinishDig);
        MsgMgr.Instance.AddListener(MsgName.GetOnCar, GetOnCar);
        MsgMgr.Instance.AddListener(MsgName.SetCountCar, SetCountCar);
    }
    public void ClearMsg()
    {
        MsgMgr.Instance.RemoveListener(MsgName.UnlockMining, UnlockMining);
        MsgMgr.Instance.RemoveListener(MsgName.RefreshMine, RefreshMine);
        MsgMgr.Instance.RemoveListener(MsgName.RefreshGoldenUI, RefreshGoldenUI);
        MsgMgr.Instance.RemoveListener(MsgName.EnableGolden, EnableGolden);
        MsgMgr.Instance.RemoveListener(MsgName.ResetData, ResetData);
        MsgMgr.Instance.RemoveListener(MsgName.ResetPlayerTriggerType, ResetPlayerTriggerType);
        MsgMgr.Instance.RemoveListener(MsgName.RemoveDigFrag, RemoveDigFrag);
        MsgMgr.Instance.RemoveListener(MsgName.ContinueCollect, ContinueCollect);
        MsgMgr.Instance.RemoveListener(MsgName.CheckContinueSubmit, CheckContinueSubmit);
        MsgMgr.Instance.RemoveListener(MsgName.UseAD, UseAD);
        MsgMgr.Instance.RemoveListener(MsgName.StopMove, StopMove);
        MsgMgr.Instance.RemoveListener(MsgName.RefreshWorld, RefreshWorld);
        MsgMgr.Instance.RemoveListener(MsgName.AddManCapacity, AddManCapacity);
        MsgMgr.Instance.RemoveListener(MsgName.ContinuePay, ContinuePay);
        MsgMgr.Instance.RemoveListener(MsgName.ParkCar, ParkCar);
        MsgMgr.Instance.RemoveListener(MsgName.RefreshData, RefreshData);
        MsgMgr.Instance.RemoveListener(MsgName.AddCarCapacity, AddCarCapacity);
        MsgMgr.Instance.RemoveListener(MsgName.FinishDig, FinishDig);
        MsgMgr.Instance.RemoveListener(MsgName.GetOnCar, GetOnCar);
        MsgMgr.Instance.RemoveListener(MsgName.SetCountCar, SetCountCar);
    }


    private void UnlockMining(object[] _objs)
    {
        //refresh unlockmine
    }

    private void RefreshMine(object[] _objs)
    {
        //refresh all
    }

    private void RefreshGoldenUI(object[] _objs)
    {
        // Refreshes only the Golden backpack; UseAD and ContinuePay send this message after
        // enabling golden.
        info.RefreshBackpack(TeamType.Golden);
    }

    /// <summary>
    /// Expects a bool as the first argument and changes only the local flag, not info.enableGold.
    /// </summary>
    private void EnableGolden(object[] _objs)
    {
        isGoldenOn = (bool)_objs[0];
    }

    /// <summary>
    /// Restores start-of-round state: info is reset, the model is shown again, golden is off and
    /// the first car's counter is refreshed with true.
    /// </summary>
    private void ResetData(object[] _objs)
    {
        info.ResetData();

        isFirstSubmit = true;
        playerView.ModelVisible(true);

        //check golden 
        isGoldenOn = false;

        //refresh car number 
        GameMgr.Instance.CarObjectListRoot.GetChild(0).GetComponent<CarView>().SetCountCar(true);
    }

    private void ResetPlayerTriggerType(object[] _objs)
    {
        playerView.ResetTrigger();
    }


    private void RemoveDigFrag(object[] _objs)
    {
        // Each RemoveDigFrag message spends a fixed 10 dig fragments.
        info.UseDigFrag(10);
    }

    /// <summary>
    /// Stops the player, then moves it to the given position at its current height, so only x and z
    /// of the argument count. For example, a target of (3, 0, 5) with the player at y 1.2 gives (3,
    /// 1.2, 5).
    /// </summary>
    private void ContinueCollect(object[] _objs)
    {
        StopMove(null);
        Vector3 _pos = (Vector3)_objs[0];
        _pos.y = playerView.transform.position.y;
        playerView.transform.position = _pos;
    }

    /// <summary>
    /// The tip receives whether golden can be enabled now. A stored UseGolden value above zero
    /// turns golden on regardless of that check.
    /// </summary>
    private void CheckContinueSubmit(object[] _objs)
    {
        bool _canSubmit = PlayerMgr.Instance.CheckCanEnableGolden();
        bool _userGolden = PlayerPrefs.GetInt("UseGolden") > 0;
        if (_userGolden)
            isGoldenOn = true;

        MsgMgr.Instance.SendMsg(MsgName.ShowContinueTip, _canSubmit);
    }

    /// <summary>
    /// The first argument picks the reward: 0 is golden, 1 is ManX3 and 2 is ManX2. Nothing changes
    /// until the callback reports success. The man rewards enable golden only if
    /// CheckCanEnableGolden allows it, then refresh both backpacks and broadcast StartSubmit.
    /// </summary>
    private void UseAD(object[] _objs)
    {
        int _type = (int)_objs[0];
        if (_type == 0)
        {
            // The flag is written only when the reward callback reports success;
            // CheckContinueSubmit later reads it to switch golden on.
            GameRoot.Instance.ShowReward(RewardType.Golden, 0, 0, (_success) =>
            {
                if (_success)
                {
                    PlayerPrefs.SetInt("UseGolden", 1);
                    isGoldenOn = true;
                    info.enableGold = true;
                    info.RefreshBackpack(TeamType.Golden);
                    MsgMgr.Instance.SendMsg(MsgName.StartSubmit, null);
                }
            });
        }
        if (_type == 1)
        {
            // ShowReward2 reports a count instead of a bool, and any count above zero counts as
            // success.
            GameRoot.Instance.ShowReward2(RewardType.ManX3, (_count) =>
             {
                 if (_count > 0)
                 {
                     if (CheckCanEnableGolden())
                     {
                         isGoldenOn = true;
                         info.enableGold = true;
                     }
                     info.RefreshBackpack(TeamType.Person);
                     info.RefreshBackpack(TeamType.Golden);
                     MsgMgr.Instance.SendMsg(MsgName.StartSubmit, null);
                     // refresh golden ui
                     MsgMgr.Instance.SendMsg(MsgName.RefreshGoldenUI, null);
                 }
             });
        }
        if (_type == 2)
        {
            GameRoot.Instance.ShowReward(RewardType.ManX2, 0, 0, (over) =>
            {
                if (over)
                {
                    if (CheckCanEnableGolden())
                    {
                        isGoldenOn = true;
                        info.enableGold = true;
                    }
                    info.RefreshBackpack(TeamType.Person);
                    info.RefreshBackpack(TeamType.Golden);
                    MsgMgr.Instance.SendMsg(MsgName.StartSubmit, null);
                    // refresh golden ui
                    MsgMgr.Instance.SendMsg(MsgName.RefreshGoldenUI, null);
                }
            });
        }
    }

    private void StopMove(object[] _objs)
    {
        playerView.StopMove(); //stop playermove
    }

    /// <summary>
    /// Resets info, returns the player to its start position and reinitialises the first car.
    /// ParkCar reaches this through the RefreshWorld message.
    /// </summary>
    private void RefreshWorld(object[] _objs)
    {
        info.ResetData();
        playerView.InitPos();

        GameMgr.Instance.CarObjectListRoot.GetChild(0).GetComponent<CarView>().InitData();
    }

    /// <summary>
    /// The first argument is added to the capacity as given, with no upper bound.
    /// </summary>
    private void AddManCapacity(object[] _objs)
    {
        int _num = (int)_objs[0];
        info.capacity += _num;
    }

    /// <summary>
    /// Resets the trigger and marks info golden before the ad is shown. The Person backpack is
    /// refreshed once ShowReward returns, without waiting for the result. On success golden is
    /// switched on only if it was off, confetti shows, and SubmitFinish carries the amount from the
    /// message.
    /// </summary>
    private void ContinuePay(object[] _objs)
    {
        int _num = (int)_objs[0];
        ResetPlayerTriggerType(null);

        info.enableGold = true;

        GameRoot.Instance.ShowReward(RewardType.Golden, 0, 0, (result) =>
        {
            if (result)
            {
                if (!isGoldenOn)
                {
                    isGoldenOn = true;
                    info.enableGold = true;
                    info.RefreshBackpack(TeamType.Golden);
                    MsgMgr.Instance.SendMsg(MsgName.RefreshGoldenUI, null);
                }
                GameRoot.Instance.ShowConfetti();
                MsgMgr.Instance.SendMsg(MsgName.SubmitFinish, _num);
            }
        });

        info.RefreshBackpack(TeamType.Person);
    }

    /// <summary>
    /// Opens the game controller panel, then refreshes the world through the message bus, so every
    /// RefreshWorld listener runs, not only this class's handler.
    /// </summary>
    private void ParkCar(object[] _objs)
    {
        UIManager.Instance.PushPanel(EnumModule.UIPanelType.PanelGameController, false);
        MsgMgr.Instance.SendMsg(MsgName.RefreshWorld);
    }

    private void RefreshData(object[] _objs)
    {
        info.RefreshData();
    }

    /// <summary>
    /// The amount is read from the message before the ad shows and is added to the car capacity
    /// only after the CarX3 reward succeeds.
    /// </summary>
    private void AddCarCapacity(object[] _objs)
    {
        int _num = (int)_objs[0];
        GameRoot.Instance.ShowReward(RewardType.CarX3, 0, 0, (over) =>
        {
            if (over)
            {
                GameMgr.Instance.AddCarCapacity(_num);
            }
        });
    }

    private void FinishDig(object[] _objs)
    {
    }

    private void GetOnCar(object[] _objs)
    {
        SwitchMode(PlayerMode.Car);
    }

    /// <summary>
    /// Calls SetCountCar on the cached car with no argument, whereas ResetData passes true.
    /// </summary>
    private void SetCountCar(object[] objs)
    {
        carView.SetCountCar();
    }

    /// <summary>
    /// Touch counterpart of the mouse-press branch in OnUpdate: in car mode steering starts at the
    /// pressed point, and on foot the player stops.
    /// </summary>
    private void OnPointerDown(object[] _objs)
    {
        startPos = (Vector2)_objs[0];


        if (PlayerMgr.Instance.mode == PlayerMode.Car)
        {
            carView.StartMove(startPos);
        }
        else
        {
            playerView.StopMove();
        }
    }
    /// <summary>
    /// Drag steers only in car mode; on-foot steering from drags happens in OnUpdate alone.
    /// </summary>
    private void OnDrag(object[] _objs)
    {
        if (PlayerMgr.Instance.mode == PlayerMode.Car)
        {
            curPos = (Vector2)_objs[0];
            carView.Drag(curPos);
        }
    }
    /// <summary>
    /// The car is stopped in either mode; on foot, releasing also starts a submit.
    /// </summary>
    private void OnPointerUp(object[] _objs)
    {
        carView.StopMove();

        //singleCar submit 
        if (PlayerMgr.Instance.mode == PlayerMode.Human)
        {
            MsgMgr.Instance.SendMsg(MsgName.StartSubmit);
        }
    }
    #endregion

    #region PC Test

    /// <summary>
    /// Meant to run each frame. The car branch returns early, so on-foot handling never runs while
    /// driving.
    /// </summary>
    public void OnUpdate()
    {
        if (mode == PlayerMode.Car)
        {
            if (Input.GetMouseButtonDown(0))
            {
                startPos = Input.mousePosition;
                carView.StartMove(startPos);
            }
            else if (Input.GetMouseButton(0))
            {
                curPos = Input.mousePosition;
                carView.Drag(curPos);
            }
            // Release is checked apart from the press and hold chain so it is seen in the frame
            // the button comes up.
            if (Input.GetMouseButtonUp(0))
                carView.StopMove();
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            // The pressed position is the mouse's; the drag offset below is measured from it.
            startPos = Input.mousePosition;
            playerView.StopMove();
            return;
        }

        if (Input.GetMouseButton(0))
        {
            curPos = Input.mousePosition;
            // For example, a press at (100, 200) and a current position of (160, 170) give an
            // offset of (60, -30).
            var _offset = new Vector2(curPos.x - startPos.x, curPos.y - startPos.y);
            if (canCtrl)
            {
                playerView.UpdateDir(_offset);
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            playerView.StopMove();

            //singleCar submit 
            if (PlayerMgr.Instance.mode == PlayerMode.Human)
            {
                MsgMgr.Instance.SendMsg(MsgName.StartSubmit);
            }
        }
    }
    #endregion

    /// <summary>
    /// Loads the player prefab and replaces the loaded asset in the same field with its instance,
    /// placed under PlayerRoot at zero local position and rotation.
    /// </summary>
    private void InitPlayer()
    {
        playerView = Resources.Load<PlayerView>("Prefabs/Player/Player");
        playerView = GameObject.Instantiate(playerView);
        playerView.transform.SetParent(GameMgr.Instance.PlayerRoot);
        playerView.transform.localPosition = Vector3.zero;
        playerView.transform.localRotation = Quaternion.identity;

        info = new PlayerInfo();
        info.Init();

        // Capacity is seeded after info.Init, so Init cannot overwrite it with its own value.
        info.capacity = GameMgr.Instance.playerCapacity;
        carView = GameMgr.Instance.CarObjectListRoot.GetChild(0).GetComponent<CarView>();

        canCtrl = true;
        isFirstSubmit = true;
    }
    public Transform GetPlayer()
    {
        return playerView.transform;
    }

    public Transform GetCar()
    {
        return carView == null ? null : carView.transform;
    }

    /// <summary>
    /// Any value other than Human is passed to the view as Car.
    /// </summary>
    public void SwitchMode(PlayerMode _mode)
    {
        mode = _mode;
        if (mode == PlayerMode.Human)
        {
            playerView.ChangeMachine(PlayerMode.Human);
        }
        else
        {
            playerView.ChangeMachine(PlayerMode.Car);
        }
    }

    public Transform GetCarCamera()
    {
        return playerView.playerCarCamera;
    }
    public Transform GetCarCameraPoint()
    {
        return playerView.cameraPoint;
    }

    public void SetCanCtrl(bool enable)
    {
        canCtrl = enable;
    }
    public Transform GetCarGetOffPoint()
    {
        return playerView.carGetOffPoint;
    }
    public Vector3 GetCollectPos(int count)
    {
        return playerView.carCollectCtrl.GetCollectPos(count);
    }
    public Transform GetCollectRoot()
    {
        return playerView.carCollectCtrl.transform;
    }

    public int GetManSpace()
    {
        // Reads the view's own info, not the PlayerInfo held in this class.
        return playerView.info.manSpace;
    }

    #region GameController

    public void RefreshSpeed()
    {
        playerView.RefreshSpeed();
    }

    public bool CheckCarMax()
    {
        return playerView.CheckCapcity();
    }

    //AD
    public bool CheckIsCollect()
    {
        return playerView.CheckCollect();
    }
    public GameObject CheckCollectFloor()
    {
        return playerView.carCollectCtrl.CheckCollectFloor();
    }

    public Transform GetCarGetOnPoint()
    {
        return playerView.carGetOnPoint;
    }

    public int GetPlayerCapacity()
    {
        return info.capacity;
    }

    //golden
    public bool CheckCanEnableGolden()
    {
        // UseAD consults this before switching golden on, and CheckContinueSubmit passes it to the
        // tip.
        return info.CheckCanEnableGolden();
    }

    #endregion


    public bool CheckPeopleDigMax()
    {
        return info.CheckPeopleMax();
    }
    public float GetMiningSpeed()
    {
        return GameMgr.Instance.GetMiningSpeed();
    }
    public bool CheckCarAuto()
    {
        // With no car found, auto dig reports false.
        if (carView == null)
            return false;
        return carView.CheckAutoDig();
    }

    #region Money

    /// <summary>
    /// The coin balance is MyRoleMgr's, the one the world adds to and the factories spend.
    /// </summary>
    public double GetCoinAmount()
    {
        return MyRoleMgr.instance.roleMoneyCoin.value;
    }

    public void DecreaseMoney(double money)
    {
        // Subtracts by adding the negated amount, with no comparison against the current balance.
        MyRoleMgr.instance.roleMoneyCoin += -money;
    }

    public void ChangeMoney(ResourceType type, double money, EventEnum reason, int roomType)
    {
        // Only money affects the balance; type, reason and roomType are ignored, and a negative
        // amount lowers it.
        MyRoleMgr.instance.roleMoneyCoin += money;
    }

    public double GetPackagePropValue(PackagePropTypeNew type)
    {
        // Returns 0 for every type.
        return 0;
    }

    /// <summary>
    /// Whether a rewarded ad can be shown for a free upgrade; erro says why not.
    /// </summary>
    public bool CheckUpgradeAD(out string erro)
    {
        bool ready = LorraVia.AdManager.Instance.IsRewardADReady();
        // The out message is assigned on both paths, so callers can read it whatever the result.
        erro = ready ? string.Empty : "No ad is ready";
        return ready;
    }

    /// <summary>
    /// Calling it changes nothing.
    /// </summary>
    public void AddUpgradeCount()
    {
    }

    #endregion
}
