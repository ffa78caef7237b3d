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
    /// Asks the store to buy the product and logs its answer.
    /// </summary>
    public void BuyProductID(string productId)
    {
        Store.Purchase(productId, (id, paid) => Debug.Log("[IAPManager] " + id + (paid ? " paid" : " unpaid: not bought")));
    }
}

public class LocalGameDataMgr : Singleton<LocalGameDataMgr>
{
    public PlayerData playerData = new PlayerData();
}

public class PlayerData
{
    private readonly Dictionary<string, int> buy = new Dictionary<string, int>();

    /// <summary>
    /// 1 once the product is bought, else 0.
    /// </summary>
    public int IsBuy(string productId) { return buy.TryGetValue(productId, out int state) ? state : 0; }

    /// <summary>
    /// Marks a product bought (1) or not (0). Nothing in the game calls it: the store never answers
    /// paid, so only a test marks a product bought.
    /// </summary>
    public void SetBuy(string productId, int state) { buy[productId] = state; }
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
