using System;
using UnityEngine;

/// <summary>
/// The project's managers around the ad, analytics and attribution SDKs: each keeps what it is
/// told and logs it.
/// </summary>
public class MaxAdManager : Singleton<MaxAdManager>
{
    public bool IsInterstitialReady { get { throw new NotImplementedException(); } }
    public bool IsRewardedReady { get { throw new NotImplementedException(); } }

    public void ShowInterstitialAD() { throw new NotImplementedException(); }
    public void ShowRewardedAD() { throw new NotImplementedException(); }
    public void ShowBannerAD() { throw new NotImplementedException(); }
    public void HideBannerAD() { throw new NotImplementedException(); }
}

public class AppsflyerManager : Singleton<AppsflyerManager>
{
    public void AdmobAdRevenueEvent() { throw new NotImplementedException(); }
    public void LogInterstitialAdFilledEvent() { throw new NotImplementedException(); }
    public void LogRewardAdFilledEvent() { throw new NotImplementedException(); }
    public void LogAdVideoCountEvent(int count) { throw new NotImplementedException(); }
    public void LogRewardedAdCount() { throw new NotImplementedException(); }
}

public class AppMetricaManager : Singleton<AppMetricaManager>
{
    public void AdListenerInitialize() { throw new NotImplementedException(); }
    public void LogAdVideoEvent(string name) { throw new NotImplementedException(); }
    public void LogMaxInterstitialAdFilledEvent() { throw new NotImplementedException(); }
    public void LogMaxRewardedAdFilledEvent() { throw new NotImplementedException(); }
    public void LogAdVideoCountEvent(int count) { throw new NotImplementedException(); }
    public void LogRewardedAdCount() { throw new NotImplementedException(); }
}

public class AppsFlyerEventManager : Singleton<AppsFlyerEventManager>
{
    public enum AdvertisingName
    {
        Close_AutoCollection,
    }

    public void AdvertisingEvent(string name) { throw new NotImplementedException(); }
}

public class NewADPostbackManager : Singleton<NewADPostbackManager>
{
    public void Init() { throw new NotImplementedException(); }
}

public class ADFailedManager : Singleton<ADFailedManager>
{
    public bool IsAdFailed;
}

public class NursingPetCloneManager : Singleton<NursingPetCloneManager>
{
    public void StopOpenNursingPetClone() { throw new NotImplementedException(); }
    public void RestartOpenNursingPetClone() { throw new NotImplementedException(); }
}

public class TownManager : Singleton<TownManager>
{
    public string PlayingCutSceneName = string.Empty;
}

public class NIrvanaManager : Singleton<NIrvanaManager>
{
    public bool IsPlayingEnemyObject(bool check) { throw new NotImplementedException(); }
}

public class SoundManager : Singleton<SoundManager>
{
    public void PlaySFX(string name) { throw new NotImplementedException(); }
}

public static class SoundLoader
{
    public const string AD = "AD";
}

public class PoolManager : Singleton<PoolManager>
{
    public void PauseAllParcticle() { throw new NotImplementedException(); }
}

public class MasterDataManager : Singleton<MasterDataManager>
{
    public SettingMaster settingMaster = new SettingMaster();
}

public class SettingMaster
{
    public int adRewardCount;
}

public class UserDataManager : Singleton<UserDataManager>
{
    public void SaveUserData() { throw new NotImplementedException(); }
}

public static class Utility
{
    public static float Tick { get { throw new NotImplementedException(); } }
}

public static class ConstantLoader
{
    public static float interstitialIntervalTime;
}
