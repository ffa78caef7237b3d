/*
 * Digging state as a plain class rather than a MonoBehaviour, so it is created with new, not
 * attached to a GameObject. It holds a player flag, an item object, a TriggerProxy, dig and
 * MineFragProxy lists, and a canDig switch. OnEnter and OnExit have the same GameObject parameter
 * as TriggerProxy's EnterAction and ExitAction.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PeopleDigProxy
{
    [NonSerialized] private bool              isPlayer;
    [NonSerialized] private GameObject        itemGO;
    [NonSerialized] private TriggerProxy      trigger;
    [NonSerialized] private List<GameObject>  digList;
    [NonSerialized] private List<MineFragProxy> fragList;

    [NonSerialized] public Action<GameObject, bool> animAction;
    [NonSerialized] public Action<GameObject, bool> moveAction;
    [NonSerialized] private bool            canDig;


    public void Reset()
    {
    }

    private void OnEnter(GameObject obj)
    {
    }

    private void OnExit(GameObject obj)
    {
    }

    /// <summary>
    /// True only when tempLen reaches the cap of 3 or more.
    /// </summary>
    private bool CheckMax()
    {
        int tempLen = 0;
        return tempLen >= 3;
    }

    public void RemoveDigFrag(MineFragProxy frag)
    {
    }

    public void StopDig()
    {
    }

    public void EnableDig(bool enable)
    {
        // EnableDig only stores the flag here.
        canDig = enable;
    }

    public void PlayerFinishDig()
    {
    }
}
