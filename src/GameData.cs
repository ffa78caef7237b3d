using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// The game's saved data, handed out by part.
/// </summary>
public static class GameData
{
    public static GameDataManager MgrIns = new GameDataManager();
}

public class GameDataManager
{
    private readonly WorldData world = new WorldData();
    private readonly SecondWorldData secondWorld = new SecondWorldData();
    private readonly WorkerData worker = new WorkerData();
    private readonly TaskData task = new TaskData();
    private readonly MoneyData money = new MoneyData();
    private readonly SaveData save = new SaveData();
    private WorldUnlockData[] worldUnlocks;

    public WorldData GetWorld() { return world; }
    public SecondWorldData GetSecondWorld() { return secondWorld; }
    public WorkerData GetWorker() { return worker; }
    public TaskData GetTask() { return task; }
    public MoneyData GetMoney() { return money; }
    public SaveData GetSave() { return save; }

    /// <summary>
    /// Set in the save data once the player has had the first gold.
    /// </summary>
    public bool IsFirstGold() { return PlayerPrefs.GetInt("IsFirstGold") == 1; }

    /// <summary>
    /// The mines of world index (0..4), two each, from Config/WorldUnlock (one row per mine).
    /// </summary>
    public WorldUnlockData GetWorldUnlock(int index)
    {
        if (worldUnlocks == null)
        {
            worldUnlocks = new WorldUnlockData[5];
            foreach (Dictionary<string, string> row in ConfigLoader.Rows("WorldUnlock"))
            {
                int world = int.Parse(row["world"]);
                (worldUnlocks[world] ??= new WorldUnlockData()).mineList.Add(new MineProxy
                {
                    sheetIndex = world,
                    needWorker = int.Parse(row["needWorker"]),
                    fragMaxNumber = int.Parse(row["fragMaxNumber"]),
                });
            }
        }
        return worldUnlocks[index];
    }
}

public class WorldData
{
    public bool openLorry;
    public bool fubenChallenge;

    /// <summary>
    /// The city's unlocked market is the current world.
    /// </summary>
    public UnLockCityView GetUnLockCityView(int cityID)
    {
        return new UnLockCityView { unlockShichang = new UnlockShichang { ID = WorldMgr.Instance.CurWorldID } };
    }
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
    public OpenLorryData openLorryData = new OpenLorryData();
}

public class OpenLorryData
{
    public int coalCount;
    public bool finish;
}

public class WorldUnlockData
{
    public List<MineProxy> mineList = new List<MineProxy>();
}

/// <summary>
/// The workers the player has, and the need of the next worker to unlock.
/// </summary>
public class WorkerData
{
    public List<TaskWorker> workers = new List<TaskWorker>();
    public int nextUnlockWorker;

    public object GetAvailableWorker(int level) { return GetSuggestWorker(level); }
    public TaskWorker GetSuggestWorker(int needWorker) { return workers.Find(w => w.level >= needWorker); }
    public void SetNextUnlockWorker(int needWorker) { nextUnlockWorker = needWorker; }
}

public class TaskWorker
{
    public int workerID;
    public int level;
}

/// <summary>
/// The types of the tasks in progress.
/// </summary>
public class TaskData
{
    public List<TaskType> tasks = new List<TaskType>();

    public bool CheckTaskType(TaskType type) { return tasks.Contains(type); }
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
    public SavedInts vipLoseTime = new SavedInts("vipLoseTime");
}

/// <summary>
/// Ints kept in PlayerPrefs under key + index.
/// </summary>
public class SavedInts
{
    private readonly string key;

    public SavedInts(string key) { this.key = key; }

    public int this[int index]
    {
        get { return PlayerPrefs.GetInt(key + index); }
        set { PlayerPrefs.SetInt(key + index, value); }
    }
}
