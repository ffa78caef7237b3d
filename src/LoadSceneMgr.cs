using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 多个项目都可以用的场景加载器的书写方式
/// </summary>
public class LoadSceneMgr : Singleton<LoadSceneMgr>
{

    /// <summary>
    /// 全局场景管理初始化
    /// </summary>
    public void Init()
    {

    }

    /// <summary>
    /// 全局场景管理清理
    /// </summary>
    public void Clear()
    {

    }

    /// <summary>
    /// 同步或异步加载场景
    /// </summary>
    /// <param name="sceneName">要加载的场景名称</param>
    /// <param name="nextState">当下个状态</param>
    /// <param name="syn">是否同步加载</param>
    public void LoadScene(string sceneName, GameState nextState, bool syn = false)
    {
        if (syn)//TRUE 同步
        {
            this.LoadSceneSyn(sceneName, nextState);
        }
        else//FALSE 异步
        {
            // The coroutine runs on CoDelegator, so the load continues frame by frame after
            // this call returns.
            CoDelegator.Coroutine(this.LoadSceneAsyn(sceneName, nextState));//启动携程
        }
    }



    /// <summary>
    /// 同步加载
    /// </summary>
    /// <param name="sceneName">要加载的场景名称</param>
    /// <param name="nextState">当下个状态</param>   
    private void LoadSceneSyn(string sceneName, GameState nextState)//同步加载
    {
        // Unity finishes a non-async scene load on the next frame, so the state switch below runs
        // before the new scene is in place.
        SceneManager.LoadScene(sceneName);
        GameStateMgr.Instance.SwitchState(nextState);
        return;
    }

    /// <summary>
    /// 异步加载
    /// </summary>
    /// <param name="sceneName">要加载的场景名称</param>
    /// <param name="nextState">当下个状态</param>  
    private IEnumerator LoadSceneAsyn(string sceneName, GameState nextState)//异步加载
    {
        AsyncOperation ao = SceneManager.LoadSceneAsync(sceneName);
        // Holding activation makes progress stop at 0.9, so the loop must test for 0.9 rather than
        // 1 or it never ends.
        ao.allowSceneActivation = false;
        while (ao.progress < 0.9f)//Unity场景加载完成值不会大于0.9。0.9改为1加载不会完成。
        {
            Debug.Log("加载进度" + ao.progress);
            yield return null;//下一帧继续执行
        }
        // Waits an extra half second after loading before the scene is shown.
        yield return new WaitForSeconds(0.5f);

        ao.allowSceneActivation = true;
        // Activation completes on a later frame, so the new state is set before the scene becomes
        // active.
        GameStateMgr.Instance.SwitchState(nextState);
    }
}
