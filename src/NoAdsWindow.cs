/*
 * Window offering the two ad-removal products, each through a NoAdsView built in InitCtrl from a
 * child node and its IAP data. Only one offer is visible at a time: the plus offer while that
 * product is unowned, otherwise the basic offer. OnPreOpen and Refresh apply that choice, and
 * Refresh runs again on NoAdPurchaseSuccess. A txtTime label inside the plus panel shows the
 * seconds left on LimitMessageMgr's limited message. That label is updated on open, on
 * LimitNoAddMessage, and about once a second from Update.
 */
using NM;
using UnityEngine;
using UnityEngine.UI;

public class NoAdsWindow : BaseWindowWrapper<NoAdsWindow>
{
    private Button btnClose;

    private NoAdsView noAdsView;

    private NoAdsView noAdsPlusView;

    private Text txtTime;

    private float curTime;

    private float refreshTime;

    protected override void InitCtrl()
    {
        btnClose = transform.Find("Content/btnClose").GetComponent<Button>();

        btnClose.onClick.AddListener(OnCloseClick);

        noAdsView = new NoAdsView();
        noAdsView.go = transform.Find("Content/NoAds").gameObject;
        noAdsPlusView = new NoAdsView();
        noAdsPlusView.go = transform.Find("Content/NoAdsPlus").gameObject;
        // txtTime sits under the plus panel, so it is hidden whenever the basic offer is shown.
        txtTime = transform.Find("Content/NoAdsPlus/txtTime").GetComponent<Text>();

        // SetData must come after the go assignments above, because it looks up its controls under
        // go.
        noAdsView.SetData(GameDataMgr.Instance.GetIAPDataByID(IAPData.noAdId));
        noAdsPlusView.SetData(GameDataMgr.Instance.GetIAPDataByID(IAPData.noAdPlusId));
    }

    public void Update()
    {
        if (gameObject.activeInHierarchy == false)
            return;

        // Time past 1 s is dropped on reset. For example, 1.02 s resets to 0, losing 0.02 s, so
        // updates come at roughly one-second intervals.
        refreshTime += Time.deltaTime;

        if (refreshTime < 1.0f)
            return;

        refreshTime = 0;

        RefreshLimitTime();
    }

    protected override void OnPreOpen()
    {
        // This is the same visibility choice as Refresh. The timer label is also refreshed so it
        // is current before Update's first one-second tick.
        if (LocalGameDataMgr.Instance.playerData.IsBuy(IAPData.noAdPlusId) == 0)
        {
            noAdsPlusView.go.SetActive(true);
            noAdsView.go.SetActive(false);
        }
        else
        {
            noAdsPlusView.go.SetActive(false);
            noAdsView.go.SetActive(true);
        }
        RefreshLimitTime();
    }

    protected override void InitMsg()
    {
        msgHandlerList.Add(EventEnum.NoAdPurchaseSuccess, OnRemoveAd);
        msgHandlerList.Add(EventEnum.LimitNoAddMessage, LimitNotAdMsg);
    }

    protected override void ClearMsg()
    {
        msgHandlerList.Remove(EventEnum.NoAdPurchaseSuccess);
        msgHandlerList.Remove(EventEnum.LimitNoAddMessage);
    }

    private void LimitNotAdMsg(object[] _objs)
    {
        RefreshLimitTime();
    }

    public void RefreshLimit()
    {
        RefreshLimitTime();
        Refresh();
    }

    private void RefreshLimitTime()
    {
        // With no limit message, the label shows the formatted form of 0 seconds. The int cast
        // truncates, so 59.8 seconds left shows as 59.
        if (LimitMessageMgr.Instance.IsHasLimitMessage == true)
            txtTime.text = UIMessageMgr.Instance.GetOrmatSecondStr((int)LimitMessageMgr.Instance.LimitMessageLeftSeconds);
        else
            txtTime.text = UIMessageMgr.Instance.GetOrmatSecondStr(0);
    }

    private void OnRemoveAd(object[] _objs)
    {
        Refresh();
    }

    private void OnCloseClick()
    {
        // GetType().ToString() gives "NoAdsWindow" for this class with no namespace, the same kind
        // of name the other windows pass as literals.
        WindowManager.Instance.CloseWindow(this.GetType().ToString());
    }

    public void Refresh()
    {
        // Only panel visibility changes here; each view's texts are set by NoAdsView.Refresh.
        if (LocalGameDataMgr.Instance.playerData.IsBuy(IAPData.noAdPlusId) == 0)
        {
            noAdsPlusView.go.SetActive(true);
            noAdsView.go.SetActive(false);
        }
        else
        {
            noAdsPlusView.go.SetActive(false);
            noAdsView.go.SetActive(true);
        }
    }
}
