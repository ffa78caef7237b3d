#define USE_LOG

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LorraVia.ADInformation;
using LorraVia.Bundles;
using LorraVia.Bundles.Internal;
using DG.Tweening;

namespace LorraVia
{
    public class AdManager : SingletonMonoBehavior<AdManager>
    {
        public const int MaxRewardPlusCount = 10;

        private float curInterTime = 0;
        private string AdName;
        private bool isReadyInterTime = false;
        private System.Action rewardDoneCallBack, rewardFailedCallBack;
        private WaitForSeconds delayRewardTime;
        private WaitLogEvent interLogEvent;
        private WaitLogEvent rewardLogEvent;

        private List<int> adCountList = new List<int> { 1, 1, 1, 2, 2, 5 };

        private AdType showAdType;
        private List<AdType> limitRewardADList = new List<AdType>
        {
            AdType.UnitBonus,
            AdType.BackGround,
        };

        public bool IsPlayingAD { get; private set; }
        
        public RemoveADType removeADType = RemoveADType.None;
        
        private string REWARD_AD_COUNT = "REWARD_AD_COUNT";
        private int m_rewardAdCount = 0;
        public int RewardAdCount
        {
            get => m_rewardAdCount;
            set
            {
                m_rewardAdCount = value;
                PlayerPrefs.SetInt(REWARD_AD_COUNT, m_rewardAdCount);
                LogAdCount("RewardedAD", m_rewardAdCount);
            }
        }

        private string INTERSTITIAL_AD_COUNT = "INTERSTITIAL_AD_COUNT";
        private int m_intertitialAdCount = 0;
        public int InterstitialAdCount
        {
            get => m_intertitialAdCount;
            set
            {
                m_intertitialAdCount = value;
                PlayerPrefs.SetInt(INTERSTITIAL_AD_COUNT, m_intertitialAdCount);
                LogAdCount("InterstitialAD", m_intertitialAdCount);
            }
        }

        private const string REMOVE_AD_KEY = "REMOVE_AD_KEY";
        private int m_isRemoveAD = 0;
        public int IsRemoveAD
        {
            get => m_isRemoveAD;
            private set
            {
                m_isRemoveAD = value;
                
                PlayerPrefs.SetInt(REMOVE_AD_KEY, m_isRemoveAD);
            }
        }

        public void Init()
        {
            Debug.LogFormat("[AdManager.Init] in");
            NewADPostbackManager.Instance.Init();
            
            IsRemoveAD = PlayerPrefs.GetInt(REMOVE_AD_KEY, 0);
            
            delayRewardTime = new WaitForSeconds(GetRewardWaitTime());
            interLogEvent = new WaitLogEvent(RequestType.Inter, 5.0f);
            rewardLogEvent = new WaitLogEvent(RequestType.Reward, 5.0f);
            
            IsPlayingAD = false;
            
            m_rewardAdCount = PlayerPrefs.GetInt(REWARD_AD_COUNT, 0);
            m_intertitialAdCount = PlayerPrefs.GetInt(INTERSTITIAL_AD_COUNT, 0);

#if USE_LOG
            //AdMob
            AppsflyerManager.Instance.AdmobAdRevenueEvent();
            AppMetricaManager.Instance.AdListenerInitialize();
#endif
        }

        private void Update()
        {
            if (interLogEvent.IsReadyLogEvent())
            {
                interLogEvent.RemoveTime();

                if (ADFailedManager.Instance.IsAdFailed == false)
                {
#if USE_LOG
                    AppMetricaManager.Instance.LogAdVideoEvent("AD_INTERSITIAL");
                    AppMetricaManager.Instance.LogMaxInterstitialAdFilledEvent();

                    AppsflyerManager.Instance.LogInterstitialAdFilledEvent();

#endif
                    TapticManager.Impact();
                }
            }

            if (rewardLogEvent.IsReadyLogEvent())
            {
                rewardLogEvent.RemoveTime();
                if (ADFailedManager.Instance.IsAdFailed == false)
                {
#if USE_LOG
                    AppMetricaManager.Instance.LogAdVideoEvent("AD_REWARD");
                    AppMetricaManager.Instance.LogMaxRewardedAdFilledEvent();

                    AppsflyerManager.Instance.LogRewardAdFilledEvent();
#endif
                    TapticManager.Impact();
                }
            }
        }

        public void RemoveAds(RemoveADType type)
        {
            Debug.LogFormat("[AdManager.RemoveAds] removeADType :{0}",type);
            removeADType = type;
            if(removeADType > RemoveADType.None)
                IsRemoveAD = 1;
        }

        private void ResetInterTime()
        {
            curInterTime = Utility.Tick + ConstantLoader.interstitialIntervalTime;
        }

       private void LogAdCount(string name, int count)
        {
            Debug.LogFormat("[{0}] count : {1}", name, count);
#if USE_LOG
            AppMetricaManager.Instance.LogAdVideoCountEvent(count);
            AppsflyerManager.Instance.LogAdVideoCountEvent(count);
#endif
        }

        public void LimitNotAD()
        {
            curInterTime = Utility.Tick + 1.0f;
        }

        public bool IsInterstitialADReady()
        {
            return MaxAdManager.Instance.IsInterstitialReady;
        }

        public void ShowInterstitialAD()
        {
            bool isReadyInterstitial = IsInterstitialADReady();

            Debug.LogFormat("[AdManager.ShowInterstitialAD] Type :{0} removeADType :{1} isReadyInterstitial : {2} CheckTime : {3}", 
                Application.platform == RuntimePlatform.IPhonePlayer ? "iOS" : "Android",
                removeADType, 
                isReadyInterstitial,
                CheckInterstitialADTime());
                
            if (removeADType >= RemoveADType.ADC)
                return;
                
            if (CheckInterstitialADTime() == false)
                return;
            
            if(isReadyInterstitial)
            {
                MaxAdManager.Instance.ShowInterstitialAD();

                NursingPetCloneManager.Instance.StopOpenNursingPetClone();
                DOVirtual.DelayedCall(1.2f, () =>
                {
                    bool isPlayingCutScene = TownManager.Instance.PlayingCutSceneName != string.Empty;
                    bool isPlayingObject = NIrvanaManager.Instance.IsPlayingEnemyObject(true);
                    if (isPlayingCutScene == false && isPlayingObject == false)
                        NursingPetCloneManager.Instance.RestartOpenNursingPetClone();
                });
            }
            
            IsPlayingAD = true;
            AdName = "NONE";
            isReadyInterTime = false;

            SoundManager.Instance.PlaySFX(SoundLoader.AD);
            PoolManager.Instance.PauseAllParcticle();
#if UNITY_EDITOR
            OnInterClose();
#endif
        }
        
        private void OnInterClose()
        {
            Debug.LogFormat("[AdManager.OnInterClose]");

            IsPlayingAD = false;
            ResetInterTime();
        }

        public bool CheckInterstitialADTime()
        {
            if (removeADType >= RemoveADType.ADC)
                return false;
                
            if(MaxAdManager.Instance.IsInterstitialReady == false)
                return false;

            if (curInterTime <= Utility.Tick)
                return true;

            return false;
        }

        public bool IsRewardADReady()
        {
            Debug.LogFormat("AdManager][IsRewardADReady] {0}", Application.platform == RuntimePlatform.IPhonePlayer ? "iOS" : "Android");

            return MaxAdManager.Instance.IsRewardedReady;
        }

        public bool IsRemoveRewardAD()
        {
            return removeADType == RemoveADType.ADC;
        }

        public bool IsMaxRewardPlusCount(AdType adType)
        {
            return GetRewardPlusCount(adType) >= MaxRewardPlusCount;
        }

        public int GetRewardPlusCount(AdType adType)
        {
            string key = "REWARD_PLUS_COUNT_" + adType.ToString();

            int resultCount = PlayerPrefs.GetInt(key, 0);
            if (limitRewardADList.Contains(adType))
            {
                if (resultCount >= MaxRewardPlusCount)
                {
                    resultCount = MaxRewardPlusCount;
                }

            }
            else
            {
                resultCount = 0;
            }

            Debug.LogFormat("[AdManager.GetRewardPlusCount] type :{0} result :{1}",
                adType, resultCount);

            return resultCount;
        }

        private void AddRewardPlusCount(AdType adType, int addCount = 1)
        {
            string key = "REWARD_PLUS_COUNT_" + adType.ToString();

            int resultCount = PlayerPrefs.GetInt(key, 0) + addCount;
            resultCount = Mathf.Clamp(resultCount, 0, MaxRewardPlusCount);

            PlayerPrefs.SetInt(key, resultCount);

            Debug.LogFormat("[AdManager.AddRewardPlusCount] type :{0} result :{1}",
                adType, resultCount);
        }

        public void ResetRewardPlusCount()
        {
            for (int i = 0; i < (int)AdType.Max; ++i)
            {
                string key = "REWARD_PLUS_COUNT_" + ((AdType)i).ToString();
                PlayerPrefs.SetInt(key, 0);
            }
        }
        
        public void ShowRewardAD(AdType adType, System.Action doneCallBack, System.Action failedCallBack = null)
        {
            bool isReadyRewardAD = IsRewardADReady();

            Debug.LogFormat("[AdManager.ShowRewardAD] type : {0}, removeADType :{1} isReadyRewardAD : {2}", 
                adType, removeADType, isReadyRewardAD);

            if(gameObject.activeInHierarchy == false)
                return;
                
            rewardDoneCallBack = doneCallBack;
            rewardFailedCallBack = failedCallBack;

            if (isReadyRewardAD == false)
            {
                OnRVFailedToShow();
                return;
            }
            
            showAdType = adType;
            IsPlayingAD = true;

            AddRewardPlusCount(adType, 1);

            AdName = adType.ToString();

                MaxAdManager.Instance.ShowRewardedAD();

                SoundManager.Instance.PlaySFX(SoundLoader.AD);
                PoolManager.Instance.PauseAllParcticle();

#if UNITY_EDITOR
                OnRVRewardUser();
                OnRVClose();
#endif

#if USE_LOG
            AppMetricaManager.Instance.LogRewardedAdCount();
            AppsflyerManager.Instance.LogRewardedAdCount();
#endif
        }

        private void OnRVRewardUser()
        {
            RewardAdCount += 1;
            Debug.LogFormat("[AdManager.OnRVReward] adCount: {0}", RewardAdCount);

            OnRewardDoneCallBack();
        }

        private void OnRewardDoneCallBack()
        {
            if (rewardDoneCallBack != null)
                StartCoroutine(CoDeleyRewardDone());
        }

        private IEnumerator CoDeleyRewardDone()
        {
            yield return delayRewardTime;

            rewardDoneCallBack();
        }

        private void OnRVFailedToShow()
        {
            Debug.LogFormat("[AdManager.OnRVFailedToShow");

            if (rewardFailedCallBack != null)
                rewardFailedCallBack();

            rewardFailedCallBack = null;
        }
        
        private void OnRVClose()
        {
            if (RewardAdCount >= MasterDataManager.Instance.settingMaster.adRewardCount)
            {
                RewardAdCount = 0;
            }

            IsPlayingAD = false;

            UserDataManager.Instance.SaveUserData();
        }

        public void ShowBannerAD()
        {
            if (removeADType >= RemoveADType.ADC)
                return;

            MaxAdManager.Instance.ShowBannerAD();
        }

        public void HideBannerAD()
        {
            MaxAdManager.Instance.HideBannerAD();
        }

        /// <summary>
        /// Seconds between the reward and its callback.
        /// </summary>
        private float GetRewardWaitTime()
        {
            return 0.5f;
        }
    }
}
