using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the current game state and the one before it, shared game-wide through the singleton
/// instance.
/// </summary>
public class GameStateMgr : Singleton<GameStateMgr>//游戏中各种游戏状态存在
{
    /// <summary>
    /// 当前游戏状态
    /// </summary>
    public GameState curState;

    /// <summary>
    /// 上一个游戏状态
    /// </summary>
    private GameState preState;

    /// <summary>
    /// 全局游戏状态管理器初始化方法
    /// </summary>
    public void Init()
    {

    }

    /// <summary>
    /// 全局游戏状态管理器清理方法
    /// </summary>
    public void Clear()
    {

    }


    /// <summary>
    /// 状态切换，状态改变
    /// </summary>
    /// <param name="state">更改的状态</param>
    public void SwitchState(GameState state)
    {
        preState = curState;
        curState = state;
        Debug.Log("[GameStateMgr] " + preState + " -> " + curState);
    }
}
