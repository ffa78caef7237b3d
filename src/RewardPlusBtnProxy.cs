/*
 * A reward-plus button behaviour with an ad image, description and time texts, an AdType, a stored
 * origin position, a skip flag and a public rewardX value.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class RewardPlusBtnProxy : MonoBehaviour
{
    [SerializeField] private Image imgAD;
    [SerializeField] private Text  txtDes;
    [SerializeField] private Text  txtTime;

    public AdType  AdType;
    private Vector2 originPos;
    /// <summary>
    /// Public so other code can set it, yet NonSerialized keeps it out of the Inspector and saved
    /// data.
    /// </summary>
    [NonSerialized] public float rewardX;
    private bool firstSkip;

    private void Awake()
    {
    }

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    public void SetSkip(bool skip)
    {
    }

    /// <summary>
    /// Takes params object[], the shape of a generic event handler receiving arbitrary arguments.
    /// </summary>
    private void OnRefreshRewardPlus(params object[] _objs)
    {
    }

    private void OnRewadPlusCountChange(params object[] _objs)
    {
    }

    /// <summary>
    /// str defaults to an empty string when omitted.
    /// </summary>
    private void Refresh(string str = "")
    {
    }
}
