/*
 * Keeps the state of each world, switches between worlds and derives the income and cost figures
 * the game shows. Init reads the saved current world ID, loads worlds 0 and 1 into worldDic and
 * then registers every message handler, so handlers never run before the dictionary exists. Most
 * handlers unpack an object[] payload, look up a WorldInfo and forward the change to it. Many of
 * them, and the income getters, read CurWorldID, which ChangeWorld rewrites and the setter
 * persists. Update advances the hourly count of each loaded world, except while
 * GameMgr.worldChanging is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WorldMgr : Singleton<WorldMgr>
{
    /// <summary>
    /// Save key shared by the CurWorldID setter, which writes it on every assignment, and Init,
    /// which reads it back.
    /// </summary>
    private const string CUR_WORLD_ID_KEY = "CurWorldID";
    private int m_curWorldID;
    public int CurWorldID
    {
        get
        {
            return m_curWorldID;
        }
        // Each assignment also writes the save key, so a world switch survives a restart without
        // any separate save call.
        set
        {
            m_curWorldID = value;
            SaveTool_Plain.SetInt(CUR_WORLD_ID_KEY, value);
        }
    }
    /// <summary>
    /// Init fills only keys 0 and 1. GetInfo and GetCurWorld return null for any other key, but
    /// several getters below index this dictionary directly and need the current key to exist.
    /// </summary>
    public Dictionary<int, WorldInfo> worldDic;

    /// <summary>
    /// Holds the running world-reset coroutine, so that a second ChangeWorld can stop the first
    /// reset before it starts a new one.
    /// </summary>
    private Coroutine delayReset;

    /// <summary>
    /// Must run before Update or any getter, because worldDic is only created here.
    /// </summary>
    public void Init()
    {
        // Assigns the field rather than the property, so loading the ID does not write the same
        // value back to the save.
        m_curWorldID = SaveTool_Plain.GetInt(CUR_WORLD_ID_KEY);
        worldDic = new Dictionary<int, WorldInfo>();
        worldDic[0] = new WorldInfo().Load(0);
        worldDic[1] = new WorldInfo().Load(1);

        WorldInfo curWorld = GetCurWorld();
        // Check runs only when the saved ID is a loaded key. Otherwise GetCurWorld returns null
        // and the check is skipped.
        if (curWorld != null)
        {
            // The world's own ID is passed in again rather than CurWorldID.
            curWorld.Check(GetCurWorld().id);
        }

        InitMsg();
    }

    /// <summary>
    /// Only unregisters the handlers. worldDic and CurWorldID keep their values.
    /// </summary>
    public void Clear()
    {
        ClearMsg();
    }

    private void InitMsg()
    {
        // Unregistering first means a second Init removes the earlier registrations before it adds
        // the handlers again.
        ClearMsg();
        Msg.Reg<int>(MsgID.GM_MAX_ALL_CURLINE_FACTORY, MaxAllCurLine);
        Msg.Reg<int, int>(MsgID.GM_MAX_ONE_LINE, MaxOneLine);
        Msg.Reg<int, int>(MsgID.GM_UNLOCK_CUR_ALLLINE, UnlockCurAllLine);
        Msg.Reg<int, int>(MsgID.GM_UNLOCK_ONELINE, UnlockOneLine);
        Msg.Reg(MsgID.WORLD_UNLOCK, UnlockWorld);
        Msg.Reg(MsgID.SKIP_UNLOCK_MOUNTAIN, SkipUnlockMountain);
        Msg.Reg(MsgID.SET_LINE_6_WAIT, SetLine6ToWait);
        Msg.Reg<int, int>(MsgID.LINE_DEC_UNLOCK_TIME, DecreaseUnlockTime);
        Msg.Reg(MsgID.GM_UNLOCK_MOUNTAIN, UnlockLorry);
        Msg.Reg(MsgID.REFRESH_LORRY_VIEW, RefreshLorryView);
        Msg.Reg<int, bool>(MsgID.MOUNTAIN_SET_1_TO_UNLOCK, MountainSetToWait);
        Msg.Reg(MsgID.REFRESH_FACTORY_CREATE, RefreshFactoryCreate);
        Msg.Reg(MsgID.CHANGE_WORLD, ChangeWorld);
        Msg.Reg<int, int>(MsgID.GM_LORRY_ADD_CAPACITY, AddLorryCapacity);
        Msg.Reg<int, double>(MsgID.ADD_MONEY, AddMoney);
        Msg.Reg(MsgID.CHECK_FACTORY_CREATE, CheckFactoryCreate);
        Msg.Reg(MsgID.LINEN_CD, NextLineWait);
        Msg.Reg<int, int>(MsgID.GM_FACTORY_ADD_COUNT, AddFactoryCount);
        Msg.Reg<int, int>(MsgID.SET_FACTORY_COUNT_PARK, SetCountPark);
    }

    private void ClearMsg()
    {
        // Must mirror InitMsg pair for pair, with the same ID, type parameters and method. A
        // handler missing here would keep receiving messages after Clear.
        Msg.Unreg<int>(MsgID.GM_MAX_ALL_CURLINE_FACTORY, MaxAllCurLine);
        Msg.Unreg<int, int>(MsgID.GM_MAX_ONE_LINE, MaxOneLine);
        Msg.Unreg<int, int>(MsgID.GM_UNLOCK_CUR_ALLLINE, UnlockCurAllLine);
        Msg.Unreg<int, int>(MsgID.GM_UNLOCK_ONELINE, UnlockOneLine);
        Msg.Unreg(MsgID.WORLD_UNLOCK, UnlockWorld);
        Msg.Unreg(MsgID.SKIP_UNLOCK_MOUNTAIN, SkipUnlockMountain);
        Msg.Unreg(MsgID.SET_LINE_6_WAIT, SetLine6ToWait);
        Msg.Unreg<int, int>(MsgID.LINE_DEC_UNLOCK_TIME, DecreaseUnlockTime);
        Msg.Unreg(MsgID.GM_UNLOCK_MOUNTAIN, UnlockLorry);
        Msg.Unreg(MsgID.REFRESH_LORRY_VIEW, RefreshLorryView);
        Msg.Unreg<int, bool>(MsgID.MOUNTAIN_SET_1_TO_UNLOCK, MountainSetToWait);
        Msg.Unreg(MsgID.REFRESH_FACTORY_CREATE, RefreshFactoryCreate);
        Msg.Unreg(MsgID.CHANGE_WORLD, ChangeWorld);
        Msg.Unreg<int, int>(MsgID.GM_LORRY_ADD_CAPACITY, AddLorryCapacity);
        Msg.Unreg<int, double>(MsgID.ADD_MONEY, AddMoney);
        Msg.Unreg(MsgID.CHECK_FACTORY_CREATE, CheckFactoryCreate);
        Msg.Unreg(MsgID.LINEN_CD, NextLineWait);
        Msg.Unreg<int, int>(MsgID.GM_FACTORY_ADD_COUNT, AddFactoryCount);
        Msg.Unreg<int, int>(MsgID.SET_FACTORY_COUNT_PARK, SetCountPark);
    }

    /// <summary>
    /// Payload is (worldID, lineID) as boxed ints. Any other boxed type fails the cast with
    /// InvalidCastException before the lookup runs.
    /// </summary>
    private void UnlockOneLine(object[] _objs)
    {
        int worldID = (int)_objs[0];
        int lineID = (int)_objs[1];

        WorldInfo info = GetInfo(worldID);
        if (info != null)
        {
            info.UnlockOneLine(lineID);
        }
    }

    private void MaxOneLine(object[] _objs)
    {
        int worldID = (int)_objs[0];
        int lineID = (int)_objs[1];

        WorldInfo info = GetInfo(worldID);
        if (info != null)
        {
            info.MaxOneLine(lineID);
        }
    }

    /// <summary>
    /// Maxes the two lines named in slots 0 and 1 of curOpenLineIndex. Indexing them needs the
    /// array to hold at least two entries.
    /// </summary>
    private void MaxAllCurLine(object[] _objs)
    {
        int worldID = (int)_objs[0];

        WorldInfo info = GetInfo(worldID);
        if (info != null && info.curOpenLineIndex != null)
        {
            info.MaxOneLine(info.curOpenLineIndex[0]);
            info.MaxOneLine(info.curOpenLineIndex[1]);
        }
    }

    /// <summary>
    /// Unlocks the given line and then both open slots. When the given line is also in a slot,
    /// UnlockOneLine runs twice for it.
    /// </summary>
    private void UnlockCurAllLine(object[] _objs)
    {
        int worldID = (int)_objs[0];
        int curLineIndex = (int)_objs[1];

        WorldInfo info = GetInfo(worldID);
        if (info != null)
        {
            info.UnlockOneLine(curLineIndex);
        }

        if (info != null && info.curOpenLineIndex != null)
        {
            info.UnlockOneLine(info.curOpenLineIndex[0]);
            info.UnlockOneLine(info.curOpenLineIndex[1]);
        }
    }

    private void UnlockWorld(object[] _objs)
    {
        int worldID = (int)_objs[0];
        WorldInfo info = GetInfo(worldID);
        if (info != null)
        {
            info.UnlockWorld(true);
        }
    }

    /// <summary>
    /// Skips the timed unlock of one line, may then spawn a lorry on it, and reports the skip while
    /// skips remain.
    /// </summary>
    private void SkipUnlockMountain(object[] _objs)
    {
        int worldID = (int)_objs[0];
        int lineID = (int)_objs[1];
        WorldInfo info = GetInfo(worldID);
        if (info != null)
        {
            info.SkipUnlockLorry(lineID);
        }

        // Spawns only if the line has a can-unlock entry that is null or whose timer has run out,
        // and either the line has a start entry and no lorry yet, or it has a lorry whose count
        // lies between 1 and max minus 1. With count 2 and max 3 a lorry spawns. With count 3 it
        // does not.
        if (info != null && info.lorryCanUnlock_Dic.ContainsKey(lineID) && (info.lorryCanUnlock_Dic[lineID] == null || info.mountainUnlockTime[lineID] <= 0) && ((info.lorryStart_Dic.ContainsKey(lineID) && info.mountainLorry_Dic[lineID] == null) || (info.lorryCount_Dic[lineID] > 0 && info.lorryStart_Dic.ContainsKey(lineID) && info.mountainLorry_Dic[lineID] != null && info.lorryCount_Dic[lineID] < info.lorryMax_Dic[lineID])))
        {
            Lorry newLorry = GameObjMgr.instance.CreateLorry(worldID, lineID);
            // Passes false to OnLorryEnter, whereas UnlockLorry uses that method's default for the
            // second argument.
            CoDelegator.Coroutine(newLorry.OnLorryEnter(worldID, false));
        }

        // SKIP_MOUNTAIN goes out only while skipCount is below skipLimit.
        if (info != null && info.skipCount < info.skipLimit)
        {
            Msg.Send(MsgID.SKIP_MOUNTAIN);
        }
    }

    private void SetLine6ToWait(object[] _objs)
    {
        WorldInfo world2Info = GetInfo(2);
        if (world2Info != null)
        {
            world2Info.mountainUnlockTime[6] = 0;
            world2Info.CanUnlockLorry(2, 6);
        }

        WorldInfo world1Info = GetInfo(1);
        if (world1Info != null)
        {
            world1Info.mountainUnlockTime[6] = 0;
            world1Info.CanUnlockLorry(1, 6);
        }
    }

    private void DecreaseUnlockTime(object[] _objs)
    {
        int worldID = (int)_objs[0];
        int lineID = (int)_objs[1];
        WorldInfo info = GetInfo(worldID);
        if (info != null && lineID ==3)
        {
            if (info.mountainUnlockTime[lineID] - 60 <= 0)
            {
                info.mountainUnlockTime[lineID] = 0;
                info.CanUnlockLorry(worldID, lineID);
            }
            else if (info.mountainUnlockTime[lineID] - 60 > 0)
            {
                info.mountainUnlockTime[lineID] -= 60;
            }
        }

        // Sends the skip notice even when the line is not 3, as long as the world exists.
        if (info != null && info.skipCount < info.skipLimit)
        {
            Msg.Send(MsgID.SKIP_MOUNTAIN);
        }
    }

    /// <summary>
    /// Payload is (worldID, gmUnlock).
    /// </summary>
    private void MountainSetToWait(object[] _objs)
    {
        int worldID = (int)_objs[0];
        bool gmUnlock = (bool)_objs[1];
        WorldInfo info = GetInfo(worldID);
        // World 2 makes lorry slot 1 available only when that slot's count is under the maximum
        // and it is locked. Every other world makes slot 0 available while the two slots together
        // are under the maximum.
        if (worldID == 2)
        {
            if (info != null && info.lorryAvailable[1] < worldDic[2].maxLorry && info.lorryLock[1])
            {
                info.AvailableLorry(1, gmUnlock);
            }
        }
        else
        {
            if (info != null && info.lorryAvailable[0] + info.lorryAvailable[1] < info.maxLorry)
            {
                info.AvailableLorry(0, gmUnlock);
            }
        }
    }

    /// <summary>
    /// Force-unlocks one line's lorry. The guard on lorryStart_Dic keeps a repeated message from
    /// spawning a second lorry.
    /// </summary>
    private void UnlockLorry(object[] _objs)
    {
        int worldID = (int)_objs[0];
        int lineID = (int)_objs[1];
        WorldInfo info = GetInfo(worldID);
        if (info != null && !info.lorryStart_Dic[lineID])
        {
            // Hides the can-unlock prompt, then marks the line unlocked and started, so the guard
            // above fails next time.
            info.lorryCanUnlock_Dic[lineID].show = false;
            info.lorryUnlock_Dic[lineID] = true;
            info.lorryStart_Dic[lineID] = true;
            if (info.mountainUnlock.ContainsKey(lineID))
            {
                info.mountainUnlock[lineID] = true;
            }

            // Records a per-world flag that the lorry was unlocked this way: world 2 uses its own
            // key, and every other world shares the other key.
            if (worldID == 2)
            {
                PlayerPrefsUtil.instance.SetBool("GM_Mountain2", true);
            }
            else
            {
                PlayerPrefsUtil.instance.SetBool("GM_Mountain1", true);
            }

            Lorry newLorry = GameObjMgr.instance.CreateLorry(worldID, lineID);
            CoDelegator.Coroutine(newLorry.OnLorryEnter(worldID));
        }
    }

    /// <summary>
    /// Ignores its payload, which lets AddLorryCapacity call it with null. Each Lorry under the
    /// current world's lorryLines gets its info replaced by the result of AddView.
    /// </summary>
    private void RefreshLorryView(object[] _objs)
    {
        WorldInfo curWorld = GetCurWorld();
        Lorry[] lorries = GameMgr.instance.world[CurWorldID].lorryLines.GetComponentsInChildren<Lorry>();
        foreach (Lorry lorry in lorries)
        {
            lorry.info = curWorld.AddView(lorry.info);
        }
    }

    /// <summary>
    /// Asks every Factory_Line under the current world's factoryLines to check whether it should
    /// create its factory.
    /// </summary>
    private void RefreshFactoryCreate(object[] _objs)
    {
        int curWorldID = WorldMgr.instance.CurWorldID;
        Factory_Line[] factoryLines = GameMgr.instance.world[curWorldID].factoryLines.GetComponentsInChildren<Factory_Line>();
        foreach (Factory_Line factoryLine in factoryLines)
        {
            factoryLine.CheckCreateFactory();
        }
    }

    /// <summary>
    /// Payload is the target world index. Setting worldChanging first pauses Update's hourly
    /// counting during the switch.
    /// </summary>
    private void ChangeWorld(object[] _objs)
    {
        int changeIndex = (int)_objs[0];
        GameMgr.instance.worldChanging = true;
        // Moving to world 0 recycles every current ingot and resets the pool before OnLoseWorld2
        // runs.
        if (changeIndex == 0)
        {
            foreach (Product_Nugget curIngot in GameMgr.instance.curIngots)
            {
                GameObjMgr.instance.RecycleProductNugget(curIngot);
            }

            GameMgr.instance.ResetIngotPoolPosition();
            GameMgr.instance.OnLoseWorld2();
        }

        // Goes through the property, so the new ID is saved at once.
        CurWorldID = changeIndex;
        // With keys 0 and 1 the count is 2, so UnlockWorld runs only for index 0 or 1. It indexes
        // by key, so it relies on keys matching positions.
        if (changeIndex < worldDic.Count)
        {
            worldDic[changeIndex].UnlockWorld();
        }

        // Stopping the previous reset keeps two overlapping switches from both quitting and
        // entering worlds.
        if (delayReset != null)
        {
            CoDelegator.StopCoroutineEx(delayReset);
        }

        delayReset = CoDelegator.Coroutine(DelayResetWorld(changeIndex));
    }

    /// <summary>
    /// After 0.02 s it quits world 1 minus changeIndex, so moving to 1 quits 0 and moving to 0
    /// quits 1. It then waits about 0.8 s of frame time before entering the new world.
    /// </summary>
    private IEnumerator DelayResetWorld(int changeIndex)
    {
        yield return new WaitForSeconds(0.02f);
        GameMgr.instance.QuitWorld(1 - changeIndex);
        float time = 0f;
        while (time < 0.8f)
        {
            time += Time.deltaTime;
            yield return null;
        }

        GameMgr.instance.OnNewWorld(changeIndex, AudioTag.HEIST);
    }

    /// <summary>
    /// Payload is (worldID, lorryIndex). Capacity rises by one and is saved, and the lorry views
    /// refresh even when the world is missing.
    /// </summary>
    private void AddLorryCapacity(object[] _objs)
    {
        int worldID = (int)_objs[0];
        int lorryIndex = (int)_objs[1];
        WorldInfo info = GetInfo(worldID);
        if (info != null)
        {
            info.AddLorryCapacity(lorryIndex, 1);
            info.Save();
        }

        RefreshLorryView(null);
    }

    /// <summary>
    /// Payload is (currency type, amount). The amount must be a boxed double, because a boxed int
    /// fails the cast.
    /// </summary>
    private void AddMoney(object[] _objs)
    {
        int moneyType = (int)_objs[0];
        double money = (double)_objs[1];
        WorldInfo info = GetInfo(CurWorldID);
        if (info != null)
        {
            switch ((CurrencyType)moneyType)
            {
                case CurrencyType.WORD_EXP:
                    // Experience goes both to the world and to the role, and only the exponent
                    // field of the role total is persisted.
                    info.Double_CurrencyExp += money;
                    MyRoleMgr.instance.roleMoneyExp += money;
                    PlayerPrefsUtil.instance.SetLong("RoleMoneyExp", MyRoleMgr.instance.roleMoneyExp.exponent);
                    break;
                case CurrencyType.ROLE_COIN:
                    info.Double_CurrencyCoin += money;
                    PlayerPrefsUtil.instance.SetLong("RoleMoneyCoin", info.Double_CurrencyCoin.exponent);
                    break;
                case CurrencyType.ROLE_DIAMOND:
                    // The amount is rounded to float precision before it is added and counted
                    // toward achievement 13.
                    MyRoleMgr.instance.roleMoneyDiamond += (double)((float)money);
                    PlayerPrefsUtil.instance.SetLong("AddDiamond", MyRoleMgr.instance.roleMoneyDiamond.exponent);
                    AchieveMgr.instance.RefreshAchievement(13, (double)((float)money), true);
                    break;
            }
        }

        // Runs even when the current world is missing, so the detail count can include money that
        // no world received.
        MiningDetailsCount.AddMoney((CurrencyType)moneyType, money);
    }

    /// <summary>
    /// Builds at most one factory per message: the first locked one, in child order, whose coin
    /// cost the role's coin balance covers.
    /// </summary>
    private void CheckFactoryCreate(object[] _objs)
    {
        Factory[] factories = GameMgr.instance.world[CurWorldID].factoryLines.GetComponentsInChildren<Factory>();
        foreach (Factory factory in factories)
        {
            if (factory.info.isLock && MyRoleMgr.instance.roleMoneyCoin >= factory.info.coinCreate)
            {
                factory.BuildByCoin();
                break;
            }
        }
    }

    private void NextLineWait(object[] _objs)
    {
        int slot = (int)_objs[0];
        WorldMgr.instance.GetInfo(WorldMgr.instance.CurWorldID).curOpenLineIndex[slot] = 0;
        WorldMgr.instance.GetInfo(WorldMgr.instance.CurWorldID).mountainUnlockTime[WorldMgr.instance.GetInfo(WorldMgr.instance.CurWorldID).curOpenLineIndex[slot]] = 5;
        WorldMgr.instance.GetInfo(WorldMgr.instance.CurWorldID).CanUnlockLorry(WorldMgr.instance.CurWorldID, WorldMgr.instance.GetInfo(WorldMgr.instance.CurWorldID).curOpenLineIndex[slot]);
    }

    /// <summary>
    /// Payload is (worldID, ratio), which is handed to SetIngotRatio.
    /// </summary>
    private void AddFactoryCount(object[] _objs)
    {
        int worldID = (int)_objs[0];
        int ratio = (int)_objs[1];
        WorldInfo info = GetInfo(worldID);
        if (info != null)
        {
            info.SetIngotRatio(ratio);
        }
    }

    /// <summary>
    /// Payload is (worldID, coefficient), which is applied to the world's countPark.
    /// </summary>
    private void SetCountPark(object[] _objs)
    {
        int worldID = (int)_objs[0];
        int coefficient = (int)_objs[1];
        WorldInfo info = GetInfo(worldID);
        if (info != null)
        {
            info.countPark.SetCoefficient(coefficient);
        }
    }

    /// <summary>
    /// Counts hours for every loaded world, not only the current one, unless a switch is in
    /// progress.
    /// </summary>
    public void Update()
    {
        if (GameMgr.instance.worldChanging)
        {
            return;
        }

        foreach (KeyValuePair<int, WorldInfo> world in worldDic)
        {
            if (world.Value != null)
            {
                world.Value.CountHour();
            }
        }
    }

    /// <summary>
    /// Returns null rather than throwing for an unknown ID, and the handlers rely on that for their
    /// null checks.
    /// </summary>
    public WorldInfo GetInfo(int _worldID)
    {
        if (worldDic.ContainsKey(_worldID))
        {
            return worldDic[_worldID];
        }

        return null;
    }

    /// <summary>
    /// Falls back to 0 when the saved current ID is not loaded.
    /// </summary>
    public double GetLeft(FlyMoneyType type)
    {
        WorldInfo curWorld = GetCurWorld();
        if (curWorld != null)
        {
            return curWorld.GetLeft(type);
        }

        return 0.0;
    }

    /// <summary>
    /// Capacity level 1 gives 50 slots, and each further level adds 5, so level 4 gives 65. An
    /// index past the array also gives 50.
    /// </summary>
    public int GetLorrySpace(int lorryIndex)
    {
        WorldInfo info = GetInfo(CurWorldID);
        if (info != null && info.lorryCapacity.Length > lorryIndex)
        {
            return 50 + 5 * (info.lorryCapacity[lorryIndex] - 1);
        }

        return 50;
    }

    /// <summary>
    /// With both biases at 0, x is -(0.5 × 0.4179) = -0.20895 and y is 2 - 0.1563 = 1.8437. Each
    /// step of index raises y by 0.09.
    /// </summary>
    public Vector3 GetLorryProductionPos(int lorryIndex, int index)
    {
        WorldInfo info = GetInfo(CurWorldID);
        if (info != null)
        {
            return new Vector3(0f - ((float)info.lorrySpaceBias_X[lorryIndex] * 0.6f + ((float)info.lorrySpaceBias_Y[lorryIndex] + 0.5f) * 0.4179f), 2f - ((float)info.lorrySpaceBias_X[lorryIndex] * 0.45f + ((float)info.lorrySpaceBias_Y[lorryIndex] + 0.5f) * 0.3126f) + (float)index * 2f * 0.045f);
        }

        return Vector3.zero;
    }

    public bool CheckCanSubmit(int curSubmitType)
    {
        return CanSettle(curSubmitType);
    }

    /// <summary>
    /// World 0 always yields 1.0. Otherwise levelKey is world × 10 + line level, so world 1 at
    /// level 3 reads key "13" from configInt1 and gets a bonus of (value - 1) × 5.
    /// </summary>
    public double GetCashGain(int index)
    {
        int curWorldID = WorldMgr.instance.CurWorldID;
        int lineLvl = WorldMgr.instance.worldDic[curWorldID].lineLvl[index];
        int levelKey = curWorldID * 10 + lineLvl;
        double gainScale = LevelMgr.instance.configFixdDouble["4001"].value;
        double value = LevelMgr.instance.configFixdDouble["4002"].value;
        if (curWorldID >= 1)
        {
            double levelBonus = (((curWorldID == 1) ? LevelMgr.instance.configInt1[levelKey.ToString()] : LevelMgr.instance.configInt2[levelKey.ToString()]) - 1) * 5;
            double meatFactor = 1.0;
            if (index == 0)
            {
                // The +100 offset is applied after levelBonus is read, so it only affects the config2
                // lookups below.
                levelKey += 100;
            }

            // World 1 starts from 1 and adds meatCheckNum for each factory line that is still
            // locked. Other worlds add the same config2 meatNum once per lineLvl entry, because
            // the key stays the same in every pass.
            if (curWorldID == 1)
            {
                for (int i = 0; i < WorldMgr.instance.worldDic[curWorldID].factoryLines.Length; i++)
                {
                    if (!WorldMgr.instance.worldDic[curWorldID].factoryLines[i].isUnLock)
                    {
                        meatFactor += WorldMgr.instance.worldDic[curWorldID].factoryLines[i].meatCheckNum;
                    }
                }
            }
            else
            {
                for (int j = 0; j < WorldMgr.instance.worldDic[curWorldID].lineLvl.Length; j++)
                {
                    if (LevelMgr.instance.config2.ContainsKey(levelKey.ToString()))
                    {
                        meatFactor += LevelMgr.instance.config2[levelKey.ToString()].meatNum;
                    }
                }
            }

            // With index 1 and level 0, this is 10 × 1.5 = 15, scaled by config "4001" and
            // meatFactor.
            return (10.0 * Math.Pow(1.5, index) + value * (double)lineLvl * levelBonus) * gainScale * meatFactor;
        }

        return 1.0;
    }

    public double GetProductCoinGain(int index)
    {
        int curWorldID = WorldMgr.instance.CurWorldID;
        int lineLvl = WorldMgr.instance.worldDic[curWorldID].lineLvl[index];
        int levelKey = curWorldID * 10 + lineLvl;
        WorldInfo curWorld = GetCurWorld();
        Dictionary<string, LevelData> levelConfig = ((curWorld.id != 1) ? LevelMgr.instance.config2 : LevelMgr.instance.config1);
        if (index == 0 && levelConfig.ContainsKey(levelKey.ToString()) && levelConfig[levelKey.ToString()].worldID >= 2)
        {
            levelKey += 100;
        }

        double value = LevelMgr.instance.configFixdDouble["4100"].value;
        double value2 = LevelMgr.instance.configFixdDouble["4200"].value;
        double value3 = LevelMgr.instance.configFixdDouble["4300"].value;
        double value4 = LevelMgr.instance.configFixdDouble["7002"].value;
        double value5 = LevelMgr.instance.configFixdDouble["4400"].value;
        double value6 = LevelMgr.instance.configFixdDouble["7003"].value;
        // For world 1 at level 14, this is 14 / 2 = 7, then 7 / 3 = 2.33, floored to 2.
        double bonusStep = Math.Floor((double)((float)lineLvl / (curWorld.id + 1)) / 3.0);
        double baseGain = value + value3 * (double)lineLvl + value * bonusStep;
        double bonusFactor = 1.0;
        // The thresholds stack, so level 80 or above adds all three percentages.
        if (lineLvl >= 30)
        {
            bonusFactor += value4 / 100.0;
            if (lineLvl >= 50)
            {
                bonusFactor += value5 / 100.0;
                if (lineLvl >= 80)
                {
                    bonusFactor += value6 / 100.0;
                }
            }
        }

        if (levelConfig.ContainsKey(levelKey.ToString()))
        {
            // Integer division, so totalProb 60 gives 2 steps and anything under 25 gives a gain
            // of 0. A missing key also returns 0.
            int probSteps = levelConfig[levelKey.ToString()].totalProb / 25;
            return value2 * baseGain * (double)probSteps * bonusFactor;
        }

        return 0.0;
    }

    /// <summary>
    /// Returns the first available mountain that holds at least one ingot. Otherwise it returns the
    /// last available one, or -1 when none is available.
    /// </summary>
    public int GetCanCollectLine()
    {
        int result = -1;
        int curWorldID = WorldMgr.instance.CurWorldID;
        if (curWorldID >= 0)
        {
            for (int i = 0; i < 2; i++)
            {
                if (WorldMgr.instance.worldDic[curWorldID].mountainAvailable[i])
                {
                    if (WorldMgr.instance.worldDic[curWorldID].GetIngot(i) >= 1)
                    {
                        return i;
                    }

                    result = i;
                }
            }
        }

        return result;
    }

    public double GetCashIncome()
    {
        int curWorldID = WorldMgr.instance.CurWorldID;
        double total = 0.0;
        for (int i = 0; i < 2; i++)
        {
            int mountainRatio = WorldMgr.instance.worldDic[curWorldID].mountainRatio;
            if (WorldMgr.instance.worldDic[curWorldID].mountainRatio >= 2)
            {
                mountainRatio = 0;
            }

            double cashGain = WorldMgr.instance.GetCashGain(i);
            // Line 0's gain counts mountainRatio times: a ratio of 0 drops it, 1 counts it once
            // like line 1, and a ratio of 2 or more, moved to the multiplying branch, multiplies it.
            total = ((i != 0 || mountainRatio != 0) ? (total + cashGain) : (total + cashGain * (double)WorldMgr.instance.worldDic[curWorldID].mountainRatio));
        }

        // Divides the per-cycle sum by the delay, which turns it into income per time unit.
        return total / (double)WorldMgr.instance.worldDic[curWorldID].mountainDelayTime;
    }

    public double GetCoinIncome()
    {
        int curWorldID = WorldMgr.instance.CurWorldID;
        double total = 0.0;
        for (int i = 0; i < 2; i++)
        {
            int factoryRatio = WorldMgr.instance.worldDic[curWorldID].factoryRatio;
            if (WorldMgr.instance.worldDic[curWorldID].factoryRatio >= 2)
            {
                factoryRatio = 0;
            }

            double productCoinGain = WorldMgr.instance.GetProductCoinGain(i);
            // This uses the same ratio rule as cash income: line 0 counts factoryRatio times.
            total = ((i != 0 || factoryRatio != 0) ? (total + productCoinGain) : (total + productCoinGain * (double)WorldMgr.instance.worldDic[curWorldID].factoryRatio));
        }

        // Same division as cash, by the factory delay.
        return total / (double)WorldMgr.instance.worldDic[curWorldID].factoryDelayTime;
    }

    /// <summary>
    /// Adds the other world's count. With keys 0 and 1, Count - 1 - CurWorldID maps 0 to 1 and 1 to
    /// 0.
    /// </summary>
    public int GetUnlockLineCount()
    {
        return GetCurWorld().GetUnlockLineCount() + worldDic[(worldDic.Count - 1) - CurWorldID].GetUnlockLineCount();
    }

    public double GetMountainSkipCost()
    {
        // Counts levelDic entries in enumeration order. At the first zero value it adds
        // curShowLine and stops, so the values 7, 3, 0 with curShowLine 2 give 4, which costs
        // nothing.
        int lineCount = 0;
        foreach (KeyValuePair<int, ulong> item in worldDic[CurWorldID].levelDic)
        {
            if (item.Value == 0)
            {
                lineCount += worldDic[CurWorldID].curShowLine;
                break;
            }

            lineCount++;
        }

        if (lineCount <= 5)
        {
            return 0.0;
        }

        // The first five counted lines skip for free. Each line past five adds a tenth of config
        // "7004" times 60, so with lineCount = 8 the cost is 60 * v * 3 / 10 = 18 * v.
        return 60.0 * LevelMgr.instance.configFixdDouble["7004"].value * (double)(lineCount - 5) / 10.0;
    }

    /// <summary>
    /// Sums one row of ingotPerShow for the current world.
    /// </summary>
    public int GetLorryCount(int lorryIndex)
    {
        int count = 0;
        int curWorldID = WorldMgr.instance.CurWorldID;
        for (int i = 0; i < WorldMgr.instance.worldDic[curWorldID].ingotPerShow[lorryIndex].Length; i++)
        {
            count += WorldMgr.instance.worldDic[curWorldID].ingotPerShow[lorryIndex][i];
        }

        return count;
    }

    public WorldInfo GetCurWorld()
    {
        if (worldDic.ContainsKey(CurWorldID))
        {
            return worldDic[CurWorldID];
        }

        return null;
    }

    public int GetWorldId()
    {
        return CurWorldID;
    }

    /// <summary>
    /// SetInt and GetInt use SaveTool_Plain, while SetBool uses PlayerPrefsUtil, so the two kinds
    /// of value live in different stores.
    /// </summary>
    public void SetInt(string key, int value)
    {
        SaveTool_Plain.SetInt(key, value);
    }

    public int GetInt(string key)
    {
        return SaveTool_Plain.GetInt(key);
    }

    public void SetBool(string key, bool value)
    {
        PlayerPrefsUtil.instance.SetBool(key, value);
    }

    /// <summary>
    /// A submit can settle when the current world's line of that type has an ingot ready.
    /// </summary>
    private bool CanSettle(int curSubmitType)
    {
        WorldInfo info = GetCurWorld();
        return info != null && info.GetIngot(curSubmitType) >= 1;
    }

    /// <summary>
    /// The store's ad reward: ten minutes of the current world's coin income.
    /// </summary>
    public void StoreMoney()
    {
        double money = GetCoinIncome() * 600.0;
        // Routing through ADD_MONEY lets AddMoney persist the coin total and update
        // MiningDetailsCount. The boxed int and double match that handler's casts.
        Msg.Send(MsgID.ADD_MONEY, (int)CurrencyType.ROLE_COIN, money);
        Debug.Log("[WorldMgr] StoreMoney +" + money);
    }

    /// <summary>
    /// The time machine's ad reward: an hour of the current world's cash income, at once.
    /// </summary>
    public void TimeMachineValue()
    {
        double money = GetCashIncome() * 3600.0;
        // Credits the cash-income figure as ROLE_COIN, through the same AddMoney path as
        // StoreMoney.
        Msg.Send(MsgID.ADD_MONEY, (int)CurrencyType.ROLE_COIN, money);
        Debug.Log("[WorldMgr] TimeMachineValue +" + money);
    }
}
