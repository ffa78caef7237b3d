/*
 * Tests the temporary no-ads limit, the NoAdsWindow and the no-ads-plus purchase. Store.paid
 * decides whether a purchase goes through. Tests that change it, the bought flag or the limit set
 * them back before finishing. Game.Restart saves the prefs and runs a separate player process on
 * the same data folder, which checks that a purchase is restored at startup.
 */
using LorraVia;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class NoAdsTests
{
    /// <summary>
    /// Opens the window, then takes its object from CreateWindow to reach the Content child the
    /// tests inspect.
    /// </summary>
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
        // One day is 86,400,000 ms; the lower bound of 86,340,000 allows up to 60 s to pass
        // between setting the limit and reading it.
        Assert.InRange(NoAdsMgr.Instance.GetLimitTime(), 86_340_000L, 86_400_000L);
        Assert.True(NoAdsMgr.Instance.InTimeTempAD());
        long last = NoAdsMgr.Instance.LastRemoveADTime;
        // Zeroing the field means only Init reading the saved value can bring it back.
        NoAdsMgr.Instance.LastRemoveADTime = 0;
        NoAdsMgr.Instance.Init();
        Assert.Equal(last, NoAdsMgr.Instance.LastRemoveADTime);

        NoAdsMgr.Instance.SetLimit(0);
        // The default of 1 tells an absent key apart from the 0 that SetLimit(0) must write.
        Assert.Equal(0, PlayerPrefs.GetInt("LIMIT_NOT_ADS", 1));
        Assert.False(NoAdsMgr.Instance.LimitNotAds);
        // With no limit, the time left lies between one second ago and now.
        Assert.InRange(NoAdsMgr.Instance.GetLimitTime(), -1000L, 0L);
        Assert.False(NoAdsMgr.Instance.InTimeTempAD());
    }

    [Fact]
    public void WindowOffersPlusWithItsPriceAndTheLimitCountdown()
    {
        Game.Start();
        // The limit is on so the window shows its countdown, and it is set back to 0 before the
        // window closes.
        NoAdsMgr.Instance.SetLimit(1);
        Transform content = OpenWindow();
        Assert.True(content.Find("NoAdsPlus").gameObject.activeSelf);
        Assert.False(content.Find("NoAds").gameObject.activeSelf);
        Assert.Equal("4.99$", content.Find("NoAdsPlus/txtCost").GetComponent<Text>().text);
        // A one-day limit shows either a time just under 24 hours or exactly 24:00:00.
        Assert.Matches(@"^(23:59:\d\d|24:00:00)$", content.Find("NoAdsPlus/txtTime").GetComponent<Text>().text);
        NoAdsMgr.Instance.SetLimit(0);
        WindowManager.Instance.CloseWindow("NoAdsWindow");
    }

    [Fact]
    public void BuyingAsksTheStoreAndStaysUnpaid()
    {
        Game.Start();
        Transform content = OpenWindow();
        // With Store.paid false, the click only logs the unpaid purchase; nothing is marked bought
        // and the offer stays visible.
        string log = Game.Log(() => content.Find("NoAdsPlus/btnBuy").GetComponent<Button>().onClick.Invoke());
        Assert.Contains("[IAPManager] noads_plus unpaid", log);
        Assert.Equal(0, LocalGameDataMgr.Instance.playerData.IsBuy(IAPData.noAdPlusId));
        Assert.True(content.Find("NoAdsPlus").gameObject.activeSelf);
        WindowManager.Instance.CloseWindow("NoAdsWindow");
    }

    [Fact]
    public void PaidPurchaseIsBoughtRemovesInterstitialsAndIsRestoredAtTheNextStart()
    {
        Game.Start();
        Transform content = OpenWindow();
        Store.paid = true;
        try
        {
            content.Find("NoAdsPlus/btnBuy").GetComponent<Button>().onClick.Invoke();
            Assert.Equal(1, LocalGameDataMgr.Instance.playerData.IsBuy(IAPData.noAdPlusId));
            Assert.False(content.Find("NoAdsPlus").gameObject.activeSelf);
            Assert.True(content.Find("NoAds").gameObject.activeSelf);
            int shown = MaxAdManager.Instance.interstitialShown;
            // Waiting past the interval rules out the cooldown, so the missing interstitial comes
            // from the purchase.
            Game.Frames((int)(ConstantLoader.interstitialIntervalTime * 60) + 1);
            AdManager.Instance.ShowInterstitialAD();
            Assert.Equal(shown, MaxAdManager.Instance.interstitialShown);

            // The new process runs 3 frames, then reads the purchase flag and tries an
            // interstitial; its output echoes each command after "> " and prints the result on the
            // next line.
            string output = Game.Restart("frames 3", "call LocalGameDataMgr.Instance.playerData.IsBuy noads_plus", "call LorraVia.AdManager.Instance.ShowInterstitialAD");
            // Carriage returns are stripped so the newline match works on every platform.
            Assert.Contains("> call LocalGameDataMgr.Instance.playerData.IsBuy noads_plus\n1\n", output.Replace("\r", ""));
            Assert.Contains("removeADType :Plus", output);
            Assert.DoesNotContain("[MaxAdManager] interstitial", output);
        }
        finally
        {
            Store.paid = false;
            // Clears the purchase and the removal so later tests in this run start with no ads
            // removed.
            LocalGameDataMgr.Instance.playerData.SetBuy(IAPData.noAdPlusId, 0);
            AdManager.Instance.removeADType = RemoveADType.None;
            WindowManager.Instance.CloseWindow("NoAdsWindow");
        }
    }

    [Fact]
    public void PushWithoutContentQueuesTheNoAdMessage()
    {
        Game.Start();
        // With no content id, ShowPush queues exactly one message: "Ad: " followed by the
        // localized text for #20030.
        AdsMgr.Instance.contentID = null;
        int queued = NotificationManager.Instance.queued.Count;
        NoAdsMgr.Instance.ShowPush();
        Assert.Equal(queued + 1, NotificationManager.Instance.queued.Count);
        Assert.Equal("Ad: " + LanguageMgr.Instance.GetContent("#20030"), NotificationManager.Instance.queued[queued]);
    }
}
