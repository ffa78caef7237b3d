/*
 * Checks the ad managers of the shared game scene: rewarded boosts started through MsgMgr,
 * interstitial cooldowns, reward-plus counters, the ad reward window and ad removal. Each test
 * calls Game.Start, which boots the scene only once per run, so a test sees whatever earlier tests
 * left behind. Fields a test changes, such as adMultyTimer and removeADType, are put back in
 * finally blocks. Game.Frames advances the scene, and durations read from config become frame
 * counts by multiplying by 60.
 */
using System.Globalization;
using LorraVia;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdTests
{
    /// <summary>
    /// Parses with the invariant culture so a decimal point in a config value reads the same under
    /// any machine locale.
    /// </summary>
    private static float Config(string key)
    {
        return float.Parse(PlayerConfig.configInfos[key], CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// A path that matches no child makes Find return null, so a wrong path fails the test with a
    /// NullReferenceException rather than a false result.
    /// </summary>
    private static bool Active(GameObject window, string path)
    {
        return window.transform.Find(path).gameObject.activeSelf;
    }

    [Fact]
    public void RewardedBoostStartsAfterTheAdAndCountsDownByTheMultiplier()
    {
        Game.Start();
        // Type 5 with 123 and the flag false pays nothing at once; after the ad runs, the doubled
        // payout 2 × 123 = 246 is stored.
        MsgMgr.SendMsg(PlayerConfig.USE_AD, 5, 123, false);
        Assert.NotEqual(246, PlayerPrefs.GetInt("DoubleCoins"));
        Game.Frames(31);
        Assert.Equal(246, PlayerPrefs.GetInt("DoubleCoins"));
        Assert.True(ADMgr.Instance.doubleGainInUse);

        // Twice as fast: the boost ends after half its duration.
        float half = Config("AD_DURATION") / 2f;
        // A multiplier of 2 makes the boost count down twice as fast; it goes back to 1 in finally
        // so later tests run at normal speed.
        GameRoot.Instance.adMultyTimer = 2f;
        try
        {
            // With a duration D, this runs D/2 × 60 − 60 frames, one second short of the half
            // mark, so the boost must still be active.
            Game.Frames((int)(half * 60) - 60);
            Assert.True(ADMgr.Instance.doubleGainInUse);
            // The next 90 frames carry the count past the half mark, so the boost has to be over.
            Game.Frames(90);
            Assert.False(ADMgr.Instance.doubleGainInUse);
        }
        finally
        {
            GameRoot.Instance.adMultyTimer = 1f;
        }

        // With the flag set, type 5 pays the coins but starts no boost.
        MsgMgr.SendMsg(PlayerConfig.USE_AD, 5, 7, true);
        // Here the payout is 2 × 7 = 14, and the true flag keeps the boost off.
        Game.Frames(31);
        Assert.Equal(14, PlayerPrefs.GetInt("DoubleCoins"));
        Assert.False(ADMgr.Instance.doubleGainInUse);

        // The speed boost lasts its whole duration.
        MsgMgr.SendMsg(PlayerConfig.USE_AD, 0, 0, false);
        // At multiplier 1 the speed boost is checked 30 frames before its full duration and again
        // 60 frames after it.
        Game.Frames((int)(Config("AD_DURATION") * 60) - 30);
        Assert.True(ADMgr.Instance.speedInUse);
        Game.Frames(90);
        Assert.False(ADMgr.Instance.speedInUse);
    }

    [Fact]
    public void InterstitialsWaitForTheirCooldown()
    {
        Game.Start();
        AdManager ads = AdManager.Instance;
        // Clears any removal an earlier test left, so only the cooldown decides whether an
        // interstitial shows.
        ads.removeADType = RemoveADType.None;
        ads.LimitNotAD();
        int shown = MaxAdManager.Instance.interstitialShown;
        // Straight after LimitNotAD the show call does nothing, which the unchanged counter
        // proves.
        ads.ShowInterstitialAD();
        Assert.Equal(shown, MaxAdManager.Instance.interstitialShown);
        Game.Frames(61);
        // After 61 frames the first call shows an ad, and the second call right after it is
        // blocked by the new cooldown.
        ads.ShowInterstitialAD();
        ads.ShowInterstitialAD();
        Assert.Equal(shown + 1, MaxAdManager.Instance.interstitialShown);
        // Waiting one frame past the interval lets exactly one more interstitial through.
        Game.Frames((int)(ConstantLoader.interstitialIntervalTime * 60) + 1);
        ads.ShowInterstitialAD();
        Assert.Equal(shown + 2, MaxAdManager.Instance.interstitialShown);

        // ADMgr: leaving world 0 blocks interstitials until the cooldown has passed.
        MsgMgr.SendMsg(PlayerConfig.SHOW_INTER_AD);
        // Changing to world 1 starts the first-interstitial cooldown, checked 60 frames before it
        // ends and 2 frames after.
        MsgMgr.SendMsg(PlayerConfig.CHANGE_WORLD, 1);
        float cd = Config("AD_FIRST_INTER_CD");
        Game.Frames((int)(cd * 60) - 60);
        Assert.False(ADMgr.Instance.canInterAD);
        Game.Frames(62);
        Assert.True(ADMgr.Instance.canInterAD);
    }

    [Fact]
    public void RewardPlusCountsStopAtTheirMaxAndOnlyForLimitedTypes()
    {
        Game.Start();
        AdManager ads = AdManager.Instance;
        // Clears counts from earlier tests, so the loop below starts from zero.
        ads.ResetRewardPlusCount();
        // One call more than the maximum shows that the stored count stops at the maximum.
        for (int i = 0; i < AdManager.MaxRewardPlusCount + 1; i++)
        {
            ads.ShowRewardAD(AdType.UnitBonus, null);
            Assert.InRange(ads.RewardAdCount, 0, MasterDataManager.Instance.settingMaster.adRewardCount - 1);
        }
        // Spin's stored count rises to 1, yet GetRewardPlusCount reports 0 for it, as it does for
        // BackGround, which was never shown.
        ads.ShowRewardAD(AdType.Spin, null);
        Assert.Equal(AdManager.MaxRewardPlusCount, PlayerPrefs.GetInt("REWARD_PLUS_COUNT_UnitBonus"));
        Assert.Equal(AdManager.MaxRewardPlusCount, ads.GetRewardPlusCount(AdType.UnitBonus));
        Assert.True(ads.IsMaxRewardPlusCount(AdType.UnitBonus));
        Assert.Equal(1, PlayerPrefs.GetInt("REWARD_PLUS_COUNT_Spin"));
        Assert.Equal(0, ads.GetRewardPlusCount(AdType.Spin));
        Assert.Equal(0, ads.GetRewardPlusCount(AdType.BackGround));

        // No ad loaded: the failure callback runs, nothing is counted and no ad is playing.
        bool done = false, failed = false;
        // Readiness is off only around this call and is switched back on at once, so the failure
        // path is taken when the call is made.
        MaxAdManager.Instance.IsRewardedReady = false;
        ads.ShowRewardAD(AdType.Spin, () => done = true, () => failed = true);
        MaxAdManager.Instance.IsRewardedReady = true;
        Game.Frames(60);
        Assert.True(failed && !done && !ads.IsPlayingAD);
        // The failed call leaves Spin's stored count at 1.
        Assert.Equal(1, PlayerPrefs.GetInt("REWARD_PLUS_COUNT_Spin"));
    }

    [Fact]
    public void RewardWindowShowsTheButtonsOfItsRewardAndGrantsWhatTheAdPays()
    {
        Game.Start();
        // A type 2 ad gives the window its "AD SPIN" text and the hire and boost buttons, while
        // the miner button stays hidden.
        MsgMgr.SendMsg(PlayerConfig.USE_AD, 2, 0, false);
        Game.Frames(31);
        GameObject window = WindowManager.Instance.CreateWindow("ADRewardWindow");
        Assert.True(window.activeSelf);
        Assert.Equal("AD SPIN", window.transform.Find("Root/TxtTxt").GetComponent<Text>().text);
        Assert.True(Active(window, "Root/BtnClose/BtnHire") && Active(window, "Root/BtnClose/BtnBoost"));
        Assert.False(Active(window, "Root/BtnClose/BtnMiner"));

        MessageBus.Send((int)WindowMsg.CLOSE_AD_REWARD_WINDOW, new ClickReward { rewardType = (int)ClickReward.OpenRewardType.BOOST });
        Assert.False(Active(window, "Root/BtnClose/BtnHire"));
        MessageBus.Send((int)WindowMsg.CLOSE_AD_REWARD_WINDOW, new ClickReward { rewardType = (int)ClickReward.OpenRewardType.MORDER });
        Assert.True(Active(window, "Root/BtnClose/BtnMiner") && Active(window, "Root/MinerModule"));

        // The last world offers the boost alone.
        int world = WorldMgr.instance.CurWorldID;
        // The last world's index is Count − 1; the world is set back right after the send, because
        // the window picks its buttons during the send.
        WorldMgr.instance.CurWorldID = RefBase.config.Count - 1;
        MessageBus.Send((int)WindowMsg.CLOSE_AD_REWARD_WINDOW, new ClickReward { rewardType = (int)ClickReward.OpenRewardType.MORDER });
        WorldMgr.instance.CurWorldID = world;
        Assert.False(Active(window, "Root/BtnClose/BtnMiner") || Active(window, "Root/BtnClose/BtnHire"));

        // The boost button's ad grants the boost and closes the window.
        window.transform.Find("Root/BtnClose/BtnBoost").GetComponent<Button>().onClick.Invoke();
        Assert.False(window.activeSelf);
        Assert.True(ADMgr.Instance.doubleGainInUse);
    }

    [Fact]
    public void RemovedAdsBlockInterstitialsAndBanners()
    {
        Game.Start();
        AdManager ads = AdManager.Instance;
        int shown = MaxAdManager.Instance.interstitialShown;
        try
        {
            // Both products' removals stop interstitials and the banner.
            Game.Frames((int)(ConstantLoader.interstitialIntervalTime * 60) + 1);
            // The frames above pass the interval first, so the blocked interstitial is due to the
            // removal and not to the cooldown.
            foreach (RemoveADType type in new[] { RemoveADType.Inter, RemoveADType.Plus })
            {
                ads.RemoveAds(type);
                Assert.Equal(1, PlayerPrefs.GetInt("REMOVE_AD_KEY"));
                ads.ShowInterstitialAD();
                Assert.Equal(shown, MaxAdManager.Instance.interstitialShown);
                // Hiding and then showing the banner makes any banner left from earlier tests
                // irrelevant; the removal alone keeps it hidden.
                ads.HideBannerAD();
                ads.ShowBannerAD();
                Assert.False(MaxAdManager.Instance.bannerShown);
            }
        }
        finally
        {
            ads.removeADType = RemoveADType.None;
        }
    }
}
