using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NoAdsTests
{
    private static Transform OpenWindow()
    {
        WindowManager.Instance.OpenWindow("NoAdsWindow");
        return WindowManager.Instance.CreateWindow("NoAdsWindow").transform.Find("Content");
    }

    [Fact]
    public void LimitRunsForTheGivenDaysAndIsReadBackAtInit()
    {
        Game.Start();
        NoAdsMgr.Instance.SetLimit(1);
        Assert.InRange(NoAdsMgr.Instance.GetLimitTime(), 86_340_000L, 86_400_000L);
        Assert.True(NoAdsMgr.Instance.InTimeTempAD());
        long last = NoAdsMgr.Instance.LastRemoveADTime;
        NoAdsMgr.Instance.LastRemoveADTime = 0;
        NoAdsMgr.Instance.Init();
        Assert.Equal(last, NoAdsMgr.Instance.LastRemoveADTime);

        NoAdsMgr.Instance.SetLimit(0);
        Assert.Equal(0, PlayerPrefs.GetInt("LIMIT_NOT_ADS", 1));
        Assert.False(NoAdsMgr.Instance.LimitNotAds);
        Assert.InRange(NoAdsMgr.Instance.GetLimitTime(), -1000L, 0L);
        Assert.False(NoAdsMgr.Instance.InTimeTempAD());
    }

    [Fact]
    public void WindowOffersPlusUntilItIsBought()
    {
        Game.Start();
        NoAdsMgr.Instance.SetLimit(1);
        Transform content = OpenWindow();
        Assert.True(content.Find("NoAdsPlus").gameObject.activeSelf);
        Assert.False(content.Find("NoAds").gameObject.activeSelf);
        Assert.Equal("4.99$", content.Find("NoAdsPlus/txtCost").GetComponent<Text>().text);
        Assert.Matches(@"^(23:59:\d\d|24:00:00)$", content.Find("NoAdsPlus/txtTime").GetComponent<Text>().text);

        LocalGameDataMgr.Instance.playerData.SetBuy(IAPData.noAdPlusId, 1);
        try
        {
            MsgCenter.SendMsg(EventEnum.NoAdPurchaseSuccess, null);
            Assert.False(content.Find("NoAdsPlus").gameObject.activeSelf);
            Assert.True(content.Find("NoAds").gameObject.activeSelf);
        }
        finally
        {
            LocalGameDataMgr.Instance.playerData.SetBuy(IAPData.noAdPlusId, 0);
            NoAdsMgr.Instance.SetLimit(0);
            WindowManager.Instance.CloseWindow("NoAdsWindow");
        }
    }

    [Fact]
    public void BuyingAsksTheStoreAndStaysUnpaid()
    {
        Game.Start();
        Transform content = OpenWindow();
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            content.Find("NoAdsPlus/btnBuy").GetComponent<Button>().onClick.Invoke();
            content.Find("NoAds/btnBuy").GetComponent<Button>().onClick.Invoke();
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("[IAPManager] noads_plus unpaid", log.ToString());
        Assert.Contains("[IAPManager] noads unpaid", log.ToString());
        Assert.Equal(0, LocalGameDataMgr.Instance.playerData.IsBuy(IAPData.noAdPlusId));
        Assert.Equal(0, LocalGameDataMgr.Instance.playerData.IsBuy(IAPData.noAdId));
        Assert.True(content.Find("NoAdsPlus").gameObject.activeSelf);
        WindowManager.Instance.CloseWindow("NoAdsWindow");
    }

    [Fact]
    public void RemoveAdCheckReachesCheckLimitTimeOnceASecond()
    {
        Game.Start();
        string log = Game.FramesLog(125);
        Assert.InRange(log.Split("[NoAdsMgr] CheckLimitTime").Length - 1, 2, 3);
    }

    [Fact]
    public void PushWithoutContentQueuesTheNoAdMessage()
    {
        Game.Start();
        AdsMgr.Instance.contentID = null;
        int queued = NotificationManager.Instance.queued.Count;
        NoAdsMgr.Instance.ShowPush();
        Assert.Equal(queued + 1, NotificationManager.Instance.queued.Count);
        Assert.Equal("Ad: " + LanguageMgr.Instance.GetContent("#20030"), NotificationManager.Instance.queued[queued]);
    }
}
