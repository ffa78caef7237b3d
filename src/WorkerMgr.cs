using System.Collections.Generic;
using Entitys.Workers;
using UnityEngine;
/// <summary>
/// 服务员管理类
/// 负责服务员的管理与派遣等
/// </summary>
public class WorkerMgr : Singleton<WorkerMgr>
{
    #region vars
    #endregion
    /// <summary>
    /// 服务员列表
    /// </summary>
    private List<WorkerProxy> workerList = new List<WorkerProxy>();
    #region public
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Workers are created before the message listeners are added, so any worker messages are
        // handled only after setup.
        InitWorker();
        InitMsg();
    }
    /// <summary>
    /// 清理数据
    /// 大地图切换
    /// </summary>
    public void Clear()
    {
        // Only the listeners are removed here; the worker list is not emptied, so a map switch
        // keeps the old entries.
        ClearMsg();
    }
    /// <summary>
    /// 注册消息
    /// </summary>
    private void InitMsg()
    {
        AddListener(GameNotify.RESET_WORKER, ResetWorker);
        AddListener(GameNotify.ADD_WORKER, AddWorkerCapacity);
        AddListener(GameNotify.CLEAR_WORKER, ClearWorker);
        AddListener(GameNotify.WORKER_UPGRADE, UpgradeSuccess);
    }
    /// <summary>
    /// 注销消息
    /// </summary>
    private void ClearMsg()
    {
        RemoveListener(GameNotify.RESET_WORKER, ResetWorker);
        RemoveListener(GameNotify.ADD_WORKER, AddWorkerCapacity);
        RemoveListener(GameNotify.CLEAR_WORKER, ClearWorker);
        RemoveListener(GameNotify.WORKER_UPGRADE, UpgradeSuccess);
    }
    /// <summary>
    /// 消息处理
    /// </summary>
    /// <param name="_objs"></param>
    private void ResetWorker(params object[] _objs)
    {
        // The first message argument must be a boxed int room id, or the cast will throw.
        int _room = (int)_objs[0];
        GameProxy.Manager.Room.SetRemoveWorker(_room);
    }
    /// <summary>
    /// 消息处理
    /// </summary>
    /// <param name="_objs"></param>
    private void ClearWorker(params object[] _objs)
    {
    }

    /// <summary>
    /// 消息处理 升级服务员成功时刷新当前服务员
    /// </summary>
    /// <param name="_objs"></param>
    private void UpgradeSuccess(params object[] _objs)
    {
    }

    /// <summary>
    /// 增加服务员容量
    /// </summary>
    /// <param name="_objs"></param>
    private void AddWorkerCapacity(params object[] _objs)
    {
    }

    /// <summary>
    /// 创建初始服务员
    /// </summary>
    private void InitWorker()
    {
        CreateWorker();
    }

    /// <summary>
    /// 强化后刷新服务员
    /// </summary>
    public void ResetCharacter()
    {
        Debug.Log("[WorkerMgr] reset " + workerList.Count + " workers");
    }

    /// <summary>
    /// 配置创建服务员
    /// </summary>
    private void CreateWorker()
    {
        GameObject workerGO = GameProxy.Manager.GameObj.PopGameObj(ObjPoolType.WORKER);
        // The pooled object must have a WorkerProxy component.
        workerList.Add(workerGO.GetComponent<WorkerProxy>());
    }
    #endregion
}
