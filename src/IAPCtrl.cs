/*
 * Holds one in-app product's data: store id, product type, reward kind and amount, display text,
 * icon, price and item type.
 */
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class IAPData
{
    public string id;
    public ProductType productType;
    public string desc;
    public IAPRewardType rewardType;
    public int rewardNum;
    public string iconStr;
    public float price;
    public GameTypeEnum.IAPtype itemType;

    /// <summary>
    /// Store ids for the two ad-removal products, fixed as constants.
    /// </summary>
    public const string noAdId = "noads";
    public const string noAdPlusId = "noads_plus";
}

public enum IAPRewardType
{
    NoAds,
    NoAdsPlus,
    Diamond,
    NoAdsLimit7, //限时7天免广告
}
