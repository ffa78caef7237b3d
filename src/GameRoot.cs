using System;
using LorraVia;
using LorraVia.Bundles.Internal;
using UnityEngine;

/// <summary>
/// The start: the component that the first scene holds. Awake loads the config, builds the scene
/// roots and starts the managers; Update ticks the ones that have an Update of their own.
/// </summary>
public class GameRoot : SingletonMonoBehavior<GameRoot>
{
    public bool isMainScene;

    /// <summary>
    /// Speed of the ad boost countdowns; 1 is real time.
    /// </summary>
    public float adMultyTimer = 1f;

    protected override void Awake()
    {
        base.Awake();
        Debug.Log("[GameRoot] start");
        ConfigLoader.Load();
        isMainScene = true;

        Transform uiRoot = new GameObject("UIRoot").transform;
        WindowManager.Instance.Init(uiRoot);
        GameMgr.Instance.Init();
        MsgMgr.Instance.Init();
        GameStateMgr.Instance.Init();
        WorldMgr.Instance.Init();
        // Only the current world's lines show; QuitWorld and OnNewWorld swap them on a switch.
        GameMgr.Instance.world[1 - WorldMgr.Instance.CurWorldID].lorryLines.parent.gameObject.SetActive(false);
        PlayerMgr.Instance.Init();
        WorldViewMgr.Instance.Init();
        WorkerMgr.Instance.Init();
        GuideMgr.Instance.Init();
        ADMgr.Instance.Init();
        AdManager.Instance.Init();
        IAPManager.Instance.Init();
        NoAdsMgr.Instance.Init();
        NoAdsMgr.Instance.InitMsg();
        WindowManager.Instance.CreateWindow("MsgTipWindow");
        Debug.Log("[GameRoot] managers started");
    }

    private void Update()
    {
        WorldMgr.Instance.Update();
        PlayerMgr.Instance.OnUpdate();
        WorldViewMgr.Instance.Update();
        ADMgr.Instance.Update();
        NoAdsMgr.Instance.Update();
    }

    /// <summary>
    /// Shows a rewarded ad; done gets true once its reward comes, false if it fails.
    /// </summary>
    public void ShowReward(RewardType type, int value, int extra, Action<bool> done)
    {
        AdManager.Instance.ShowRewardAD(RewardAdType(type), () => done(true), () => done(false));
    }

    /// <summary>
    /// Shows a rewarded ad; done gets the reward's count (3 for ManX3, 2 for ManX2) once it comes,
    /// 0 if it fails.
    /// </summary>
    public void ShowReward2(RewardType type, Action<int> done)
    {
        int count = type == RewardType.ManX3 ? 3 : type == RewardType.ManX2 ? 2 : 1;
        AdManager.Instance.ShowRewardAD(RewardAdType(type), () => done(count), () => done(0));
    }

    private static AdType RewardAdType(RewardType type)
    {
        switch (type)
        {
            case RewardType.Golden:
                return AdType.GoldenCar;
            case RewardType.ManX2:
            case RewardType.ManX3:
                return AdType.Miner;
            default:
                return AdType.FreeUpgrade;
        }
    }

    public void ShowConfetti()
    {
        Debug.Log("[GameRoot] confetti");
    }

    /// <summary>
    /// Shows a rewarded ad; done runs once the reward is granted.
    /// </summary>
    public void RewardAD(Action done)
    {
        AdManager.Instance.ShowRewardAD(AdType.DoubleGainAD, done);
    }

    /// <summary>
    /// Opens the named panels. "Panel_ADReward" (opened after a Spin ad) is ADRewardWindow, filled
    /// for the spin; the other panels have no view.
    /// </summary>
    public static void AddUIShowList(string[] panels)
    {
        foreach (string panel in panels)
        {
            if (panel != "Panel_ADReward")
            {
                Debug.Log("[GameRoot] no view for " + panel);
                continue;
            }
            WindowManager.Instance.OpenWindow("ADRewardWindow");
            MessageBus.Send((int)WindowMsg.CLOSE_AD_REWARD_WINDOW, new ClickReward { rewardType = (int)ClickReward.OpenRewardType.SPIN });
        }
    }
}
