using System;
using System.Collections.Generic;

/// <summary>
/// The game's saved data, handed out by part.
/// </summary>
public static class GameData
{
    public static GameDataManager MgrIns = new GameDataManager();
}

public class GameDataManager
{
    public WorldData GetWorld() { throw new NotImplementedException(); }
    public SecondWorldData GetSecondWorld() { throw new NotImplementedException(); }
    public WorldUnlockData GetWorldUnlock(int index) { throw new NotImplementedException(); }
    public WorkerData GetWorker() { throw new NotImplementedException(); }
    public TaskData GetTask() { throw new NotImplementedException(); }
    public MoneyData GetMoney() { throw new NotImplementedException(); }
    public SaveData GetSave() { throw new NotImplementedException(); }
    public bool IsFirstGold() { throw new NotImplementedException(); }
}

public class WorldData
{
    public bool openLorry;
    public bool fubenChallenge;

    public UnLockCityView GetUnLockCityView(int cityID) { throw new NotImplementedException(); }
}

public class UnLockCityView
{
    public UnlockShichang unlockShichang;
}

public class UnlockShichang
{
    public int ID;
}

public class SecondWorldData
{
    public bool openLorry;
    public OpenLorryData openLorryData;
}

public class OpenLorryData
{
    public int coalCount;
    public bool finish;
}

public class WorldUnlockData
{
    public List<MineProxy> mineList;
}

public class WorkerData
{
    public object GetAvailableWorker(int level) { throw new NotImplementedException(); }
    public TaskWorker GetSuggestWorker(int needWorker) { throw new NotImplementedException(); }
    public void SetNextUnlockWorker(int needWorker) { throw new NotImplementedException(); }
}

public class TaskWorker
{
    public int workerID;
}

public class TaskData
{
    public bool CheckTaskType(TaskType type) { throw new NotImplementedException(); }
}

public enum TaskType
{
    DirecMultiple,
}

public class MoneyData
{
    public List<object> productList = new List<object>();
}

public class SaveData
{
    public int[] vipLoseTime;
}
