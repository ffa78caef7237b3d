using System;

public class GameDataMgr : Singleton<GameDataMgr>
{
    public IAPData GetIAPDataByID(string id) { throw new NotImplementedException(); }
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
    public void BuyProductID(string productId) { throw new NotImplementedException(); }
}

public class LocalGameDataMgr : Singleton<LocalGameDataMgr>
{
    public PlayerData playerData = new PlayerData();
}

public class PlayerData
{
    public int IsBuy(string productId) { throw new NotImplementedException(); }
}

public class LimitMessageMgr : Singleton<LimitMessageMgr>
{
    public bool IsHasLimitMessage;
    public float LimitMessageLeftSeconds;
}

public class UIMessageMgr : Singleton<UIMessageMgr>
{
    public string GetOrmatSecondStr(int seconds) { throw new NotImplementedException(); }
}
