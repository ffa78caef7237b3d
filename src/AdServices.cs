/*
 * Singleton managers and static holders for ads, analytics, sound, pooling, saving and settings.
 * Most methods only write a tagged Debug.Log line. The ones with state keep it in fields or
 * PlayerPrefs: MaxAdManager counts the ads shown and tracks a banner flag, ADFailedManager and
 * NIrvanaManager hold flags, and MasterDataManager and ConstantLoader hold adjustable settings.
 */
using System;
using UnityEngine;

/// <summary>
/// The project's managers around the ad, analytics and attribution SDKs: each keeps what it is
/// told and logs it.
/// </summary>
public class MaxAdManager : Singleton<MaxAdManager>
{
    /// <summary>
    /// Ads shown so far; an interstitial is always loaded, and a rewarded ad
    /// unless IsRewardedReady is set false.
    /// </summary>
    public int interstitialShown;
    public int rewardedShown;
    public bool bannerShown;

    public bool IsInterstitialReady { get { return true; } }
    /// <summary>
    /// Unlike IsInterstitialReady, which returns true every time, this has a setter and starts
    /// true, so rewarded ads read as ready until something sets it false.
    /// </summary>
    public bool IsRewardedReady { get; set; } = true;

    /// <summary>
    /// The count is raised before it is logged, so the first interstitial logs 1 and the logged
    /// number always equals the ads shown so far.
    /// </summary>
    public void ShowInterstitialAD() { Debug.Log("[MaxAdManager] interstitial " + ++interstitialShown); }
    public void ShowRewardedAD() { Debug.Log("[MaxAdManager] rewarded " + ++rewardedShown); }
    /// <summary>
    /// Only bannerShown records the state, so showing twice, or hiding a banner that was never
    /// shown, just writes the same value again.
    /// </summary>
    public void ShowBannerAD() { bannerShown = true; Debug.Log("[MaxAdManager] banner shown"); }
    public void HideBannerAD() { bannerShown = false; Debug.Log("[MaxAdManager] banner hidden"); }
}

public class AppsflyerManager : Singleton<AppsflyerManager>
{
    public void AdmobAdRevenueEvent() { Debug.Log("[Appsflyer] AdmobAdRevenueEvent"); }
    public void LogInterstitialAdFilledEvent() { Debug.Log("[Appsflyer] InterstitialAdFilled"); }
    public void LogRewardAdFilledEvent() { Debug.Log("[Appsflyer] RewardAdFilled"); }
    public void LogAdVideoCountEvent(int count) { Debug.Log("[Appsflyer] AdVideoCount " + count); }
    public void LogRewardedAdCount() { Debug.Log("[Appsflyer] RewardedAdCount"); }
}

public class AppMetricaManager : Singleton<AppMetricaManager>
{
    public void AdListenerInitialize() { Debug.Log("[AppMetrica] AdListenerInitialize"); }
    public void LogAdVideoEvent(string name) { Debug.Log("[AppMetrica] AdVideo " + name); }
    public void LogMaxInterstitialAdFilledEvent() { Debug.Log("[AppMetrica] MaxInterstitialAdFilled"); }
    public void LogMaxRewardedAdFilledEvent() { Debug.Log("[AppMetrica] MaxRewardedAdFilled"); }
    public void LogAdVideoCountEvent(int count) { Debug.Log("[AppMetrica] AdVideoCount " + count); }
    public void LogRewardedAdCount() { Debug.Log("[AppMetrica] RewardedAdCount"); }
}

public class AppsFlyerEventManager : Singleton<AppsFlyerEventManager>
{
    public enum AdvertisingName
    {
        Close_AutoCollection,
    }

    public void AdvertisingEvent(string name) { Debug.Log("[AppsFlyerEvent] " + name); }
}

public class NewADPostbackManager : Singleton<NewADPostbackManager>
{
    public void Init() { Debug.Log("[NewADPostbackManager] Init"); }
}

public class ADFailedManager : Singleton<ADFailedManager>
{
    public bool IsAdFailed;
}

public class NursingPetCloneManager : Singleton<NursingPetCloneManager>
{
    public void StopOpenNursingPetClone() { Debug.Log("[NursingPetClone] stop"); }
    public void RestartOpenNursingPetClone() { Debug.Log("[NursingPetClone] restart"); }
}

public class TownManager : Singleton<TownManager>
{
    /// <summary>
    /// Starts as an empty string rather than null, so comparisons and length checks on it need no
    /// null test.
    /// </summary>
    public string PlayingCutSceneName = string.Empty;
}

public class NIrvanaManager : Singleton<NIrvanaManager>
{
    public bool playingEnemyObject;

    /// <summary>
    /// The check argument is ignored; the result is the playingEnemyObject field as it was last
    /// set.
    /// </summary>
    public bool IsPlayingEnemyObject(bool check) { return playingEnemyObject; }
}

public class SoundManager : Singleton<SoundManager>
{
    public void PlaySFX(string name) { Debug.Log("[SoundManager] sfx " + name); }
}

public static class SoundLoader
{
    public const string AD = "AD";
}

public class PoolManager : Singleton<PoolManager>
{
    public void PauseAllParcticle() { Debug.Log("[PoolManager] particles paused"); }
}

public class MasterDataManager : Singleton<MasterDataManager>
{
    /// <summary>
    /// Created along with the manager, so settingMaster.adRewardCount can be read without setup and
    /// gives 10 until it is changed.
    /// </summary>
    public SettingMaster settingMaster = new SettingMaster();
}

public class SettingMaster
{
    /// <summary>
    /// Rewarded ads counted before the count starts again.
    /// </summary>
    public int adRewardCount = 10;
}

public class UserDataManager : Singleton<UserDataManager>
{
    /// <summary>
    /// PlayerPrefs.Save writes pending PlayerPrefs changes to storage, including values set through
    /// NativeParameter.SetIntValue.
    /// </summary>
    public void SaveUserData() { PlayerPrefs.Save(); Debug.Log("[UserDataManager] saved"); }
}

/// <summary>
/// Tick reads Time.time, which is scaled by Time.timeScale and fixed for the whole frame, so two
/// reads in one frame return the same value.
/// </summary>
public static class Utility
{
    /// <summary>
    /// Game time in seconds.
    /// </summary>
    public static float Tick { get { return Time.time; } }
}

/// <summary>
/// A static field rather than a const, so the interval can be changed while the game runs.
/// </summary>
public static class ConstantLoader
{
    /// <summary>
    /// Seconds between two interstitial ads.
    /// </summary>
    public static float interstitialIntervalTime = 30f;
}
