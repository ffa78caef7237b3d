using System;
using Config;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// Animation event hooks; with empty bodies, firing these events has no effect.
/// </summary>
public class EventMgr : MonoBehaviour
{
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
