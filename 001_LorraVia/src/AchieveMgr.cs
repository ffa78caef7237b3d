using System;

public class AchieveMgr : Singleton<AchieveMgr>
{
    public void RefreshAchievement(int id, double value, bool add)
    {
        throw new NotImplementedException();
    }
}

public static class MiningDetailsCount
{
    public static void AddMoney(CurrencyType type, double money)
    {
        throw new NotImplementedException();
    }
}
