using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The worker house of a world: a room that unlocks after its countdown, then for coins. The
/// countdown starts at as many seconds as the room costs coins, so the view's fill (time left over
/// cost) runs from 0 to 1.
/// </summary>
public class WorkerHouseInfo : UpgradeHouseInfo
{
    protected override double UNLOCK_COST { get { return 60; } }

    protected override string TAG_STRING { get { return "WORKER_HOUSE_"; } }

    public WorkerHouseInfo(int _worldID)
    {
        worldID = _worldID;
        m_unlockLeft = PlayerPrefs.GetFloat(GetKey(UNLOCK_LEFT), (float)UNLOCK_COST);
        m_isUnlock = PlayerPrefsUtil.instance.GetBool(GetKey(IS_UNLOCK));
    }

    /// <summary>
    /// Runs the countdown down by deltaTime game seconds, saves what is left and refreshes the view.
    /// </summary>
    public void CountDown(float deltaTime)
    {
        if (m_isUnlock)
        {
            return;
        }
        if (m_unlockLeft > 0)
        {
            m_unlockLeft = Math.Max(0, m_unlockLeft - deltaTime);
            PlayerPrefs.SetFloat(GetKey(UNLOCK_LEFT), (float)m_unlockLeft);
        }
        refreshUnlock?.Invoke();
    }
}

/// <summary>
/// The worker house's part of the world view: its lock panel (countdown or coins), its tip, and the
/// points the workers and the products fly to.
/// </summary>
public class WorkerHouseView : UpgradeHouseView
{
    public Transform TargetPoint;
    public Transform workerPoint;
    private Text txtTip;

    /// <summary>
    /// Binds the house's nodes under root and ticks its countdown every frame.
    /// </summary>
    public void SetData(WorldView worldView, Transform root, WorkerHouseInfo houseInfo)
    {
        lockGO = root.Find("Lock").gameObject;
        unlockGO = root.Find("Unlock").gameObject;
        imgFill = root.Find("Lock/Progress/ImgFill").GetComponent<Image>();
        txtCost = root.Find("Lock/TxtCost").GetComponent<Text>();
        unlockPoint = root.Find("Lock/UnlockPoint");
        upgradeTip = root.Find("UpgradeTip").gameObject;
        txtTip = upgradeTip.GetComponent<Text>();
        TargetPoint = root.Find("TargetPoint");
        workerPoint = root.Find("WorkerPoint");
        base.SetData(root.gameObject, houseInfo);
        CoDelegator.Coroutine(Tick(houseInfo));
    }

    private IEnumerator Tick(WorkerHouseInfo houseInfo)
    {
        while (true)
        {
            yield return null;
            houseInfo.CountDown(Time.deltaTime);
        }
    }

    public void InitView()
    {
        upgradeTip.SetActive(false);
        RefreshUnlockUI();
    }

    public bool IsOpen()
    {
        return info.IsUnlock;
    }

    /// <summary>
    /// Shows the house's tip with the workers that the mine to staff next needs.
    /// </summary>
    public void SetTip1(MineProxy mine)
    {
        upgradeTip.SetActive(true);
        txtTip.text = mine.needWorker.ToString();
    }

    /// <summary>
    /// Shows or hides the house's tip with no mine to name.
    /// </summary>
    public void SetTip2(bool enable)
    {
        upgradeTip.SetActive(enable);
        txtTip.text = string.Empty;
    }
}
