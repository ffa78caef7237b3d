using System;
using Config;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// Animation event hooks; with empty bodies, firing these events has no effect. EventOn tells
/// whether an event is running, which holds back the interstitial ads.
/// </summary>
public class EventMgr : LorraVia.Bundles.Internal.SingletonMonoBehavior<EventMgr>
{
    public bool EventOn;

    public Action darkDownAction;
    public Action darkUpAction;
    public Action uiOutAction;
    public Action digFXAction;

    private void DarkDown()
    {
    }

    private void DarkUp()
    {
    }

    private void UIOut()
    {
    }

    private void RecycleFX()
    {
    }

    private void PlayDigFX()
    {
    }
}
