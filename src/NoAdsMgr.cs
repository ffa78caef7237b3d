using System;
using UnityEngine;

public partial class NoAdsMgr : Singleton<NoAdsMgr>
{
    private const string LAST_REMOVE_AD_TIME_KEY = "Last_Remove_AD_Time";
    private long m_LastRemoveADTime;

    public long LastRemoveADTime
    {
        get => m_LastRemoveADTime;
        set
        {
            m_LastRemoveADTime = value;
        }
    }

    private const string REMOVE_AD_TIME_KEY = "Remove_AD_Time";
    private long m_RemoveADTime;
    public long RemoveADTime { get => m_RemoveADTime; private set { m_RemoveADTime = value; } }

    private const string NOT_ADS_PUSH_COUNT_KEY = "NotAdsPush";
    private int m_notAdsPushCount;
    public int NotAdsPushCount
    {
        get => m_notAdsPushCount;
        set
        {
            m_notAdsPushCount = value;
        }
    }

    private const string LIMIT_NOT_ADS = "LIMIT_NOT_ADS";
    private bool m_limitNotAds;
    public bool LimitNotAds
    {
        get => m_limitNotAds;
        set
        {
            m_limitNotAds = value;
            if (m_limitNotAds)
            {
#if MAX_SDK
MaxSdk.SetIsAgeRestrictedUser(true);
#endif
            }
            else
            {
#if MAX_SDK
MaxSdk.SetIsAgeRestrictedUser(false);
#endif
            }
        }
    }

    private bool isShowPushAD;

    private float curCheckTime;
    private float checkTime;

    public void Init()
    {
        curCheckTime = 0f;
        checkTime = 1;
        LastRemoveADTime = PlayerPrefs.GetString(LAST_REMOVE_AD_TIME_KEY, "0").ToLong();
        RemoveADTime = PlayerPrefs.GetString(REMOVE_AD_TIME_KEY, "0").ToLong();
        NotAdsPushCount = PlayerPrefs.GetString(NOT_ADS_PUSH_COUNT_KEY, "0").ToInt();
        LimitNotAds = PlayerPrefs.GetInt(LIMIT_NOT_ADS, 0) == 1;
    }

    public void Clear()
    {
        ClearMsg();
    }

    public void InitMsg()
    {
#if !MyMD
        EventManager.AddListener(MessageEventType.CheckRemoveAD, CheckLimitTime);
#endif
    }

    public void ClearMsg()
    {
#if !MyMD
        EventManager.RemoveListener(MessageEventType.CheckRemoveAD, CheckLimitTime);
#endif
    }

    public void Update()
    {
        if (curCheckTime >= checkTime)
        {
            curCheckTime -= checkTime;
            NotificationCenter.DefaultCenter().PostNotification(this, NotificationKeys.CHECK_REMOVE_AD);
        }
        else
        {
            curCheckTime += Time.deltaTime;
        }
    }

    //是否启用清除广告 
    public bool CanUse()
    {
        return true;
    }

    //是否显示跳过按钮
    public bool CanSkipAD()
    {
        return CompareScoreAD(ComparerType.Less, 210)
            || InTimeTempAD();
    }

    public
    void CheckLimitTime()
    {
        if (CanUse())
            return;
    }

    //设置临时关闭广告时间  0关闭临时时间检查 
    public void SetLimit(int removeDay)
    {
        //设置了0 关闭了临时检查，解除限制
        if (removeDay == 0)
        {
            LimitNotAds = false;
            PlayerPrefs.SetInt(LIMIT_NOT_ADS, 0);
        }

        LastRemoveADTime = DateTime.Now.Ticks / 10000 + 1000L * 60 * 60 * 24 * removeDay;
        PlayerPrefs.SetString(LAST_REMOVE_AD_TIME_KEY, LastRemoveADTime.ToString());
        PlayerPrefs.Save();
    }

    public long GetLimitTime()
    {
        return LastRemoveADTime - DateTime.Now.Ticks / 10000;
    }

    public void SetShowPushAD(bool isShow)
    {
        isShowPushAD = isShow;
    }
    public bool IsShowPushAD()
    {
        return isShowPushAD;
    }


    public void ShowPush()
    {
        SetShowPushAD(false);
        if (string.IsNullOrEmpty(AdsMgr.Instance.contentID))
        {
            var message = LanguageMgr.Instance.GetContent(ConfigMgr.Instance.MsgInfo.Get("Msg_notAD").TX_TEXT);
            NotificationManager.Instance.TryAddNotification(TimeSpan.FromSeconds(1), message, NotificationCategory.Ad);
            return;
        }


        var pushMessage = LanguageMgr.Instance.GetContent("#20031");
        var pushMessageBig = LanguageMgr.Instance.GetContent("#20032");
        NotificationManager.Instance.AddNotification(NotificationCategory.Ad, TimeSpan.FromMinutes(5), pushMessage, pushMessageBig);
    }

}
