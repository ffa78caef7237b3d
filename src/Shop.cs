using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.Purchasing;

public class GameDataMgr : Singleton<GameDataMgr>
{
    /// <summary>
    /// The product's row of Config/IAP.
    /// </summary>
    public IAPData GetIAPDataByID(string id)
    {
        Dictionary<string, string> row = ConfigLoader.Rows("IAP").Find(r => r["id"] == id);
        return new IAPData
        {
            id = id,
            desc = row["desc"],
            price = float.Parse(row["price"], CultureInfo.InvariantCulture),
            itemType = (GameTypeEnum.IAPtype)Enum.Parse(typeof(GameTypeEnum.IAPtype), row["itemType"]),
        };
    }
}

public static class GameTypeEnum
{
    public enum IAPtype
    {
        AD,
        AD_PLUS,
    }
}

public class IAPManager : Singleton<IAPManager>
{
    /// <summary>
    /// Applies the saved purchases again at start, as a store's restore does.
    /// </summary>
    public void Init()
    {
        foreach (Dictionary<string, string> row in ConfigLoader.Rows("IAP"))
        {
            if (LocalGameDataMgr.Instance.playerData.IsBuy(row["id"]) == 1)
                Grant(row["id"]);
        }
    }

    /// <summary>
    /// Asks the store to buy the product and logs its answer; a paid product is marked bought
    /// and granted.
    /// </summary>
    public void BuyProductID(string productId)
    {
        Store.Purchase(productId, (id, paid) =>
        {
            Debug.Log("[IAPManager] " + id + (paid ? " paid" : " unpaid: not bought"));
            if (!paid)
                return;
            LocalGameDataMgr.Instance.playerData.SetBuy(id, 1);
            Grant(id);
            MsgCenter.SendMsg(EventEnum.NoAdPurchaseSuccess, null);
        });
    }

    /// <summary>
    /// "noads" (AD) removes the interstitials, "noads_plus" (AD_PLUS) all ads.
    /// </summary>
    private void Grant(string productId)
    {
        bool plus = GameDataMgr.Instance.GetIAPDataByID(productId).itemType == GameTypeEnum.IAPtype.AD_PLUS;
        LorraVia.AdManager.Instance.RemoveAds(plus ? RemoveADType.Plus : RemoveADType.Inter);
    }
}

public class LocalGameDataMgr : Singleton<LocalGameDataMgr>
{
    public PlayerData playerData = new PlayerData();
}

public class PlayerData
{
    /// <summary>
    /// 1 once the product is bought, else 0; saved as IAP_BUY_&lt;product id&gt;.
    /// </summary>
    public int IsBuy(string productId) { return PlayerPrefs.GetInt("IAP_BUY_" + productId, 0); }

    /// <summary>
    /// Marks a product bought (1) or not (0). IAPManager.BuyProductID calls it on the store's paid
    /// answer; besides, only the tests can reach it.
    /// </summary>
    internal void SetBuy(string productId, int state) { PlayerPrefs.SetInt("IAP_BUY_" + productId, state); }
}

/// <summary>
/// The time-limited ad removal that NoAdsMgr.SetLimit grants, while it runs.
/// </summary>
public class LimitMessageMgr : Singleton<LimitMessageMgr>
{
    public bool IsHasLimitMessage => NoAdsMgr.Instance.InTimeTempAD();
    public float LimitMessageLeftSeconds => NoAdsMgr.Instance.GetLimitTime() / 1000f;
}

public class UIMessageMgr : Singleton<UIMessageMgr>
{
    /// <summary>
    /// Seconds as hh:mm:ss.
    /// </summary>
    public string GetOrmatSecondStr(int seconds) { return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds / 60 % 60, seconds % 60); }
}
