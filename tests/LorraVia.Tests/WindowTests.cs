using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WindowTests
{
    /// <summary>
    /// A window that records its life cycle and counts the clicks of a button it listens to.
    /// </summary>
    private class ProbeWindow : BaseWindowWrapper<ProbeWindow>
    {
        public readonly List<string> calls = new List<string>();
        public int clicks;

        protected override void InitCtrl() { calls.Add("InitCtrl"); }
        protected override void InitMsg() { calls.Add("InitMsg"); AddBtnClickMsg(gameObject, OnClick); }
        protected override void ClearMsg() { calls.Add("ClearMsg"); RemoveBtnClickMsg(gameObject, OnClick); }
        protected override void OnPreOpen() { calls.Add("OnPreOpen"); }
        protected override void OnOpen() { calls.Add("OnOpen:" + gameObject.activeSelf); }
        protected override void OnClose() { calls.Add("OnClose"); }
        private void OnClick() { clicks++; }
    }

    [Fact]
    public void LifeCycleRunsInOrderAndReopeningListensOnce()
    {
        Game.Start();
        GameObject go = new GameObject("Probe");
        go.AddComponent<Button>();
        ProbeWindow window = go.AddComponent<ProbeWindow>();

        window.Open();
        window.Close();
        window.Open();
        go.GetComponent<Button>().onClick.Invoke();

        Assert.Equal("InitCtrl InitMsg OnPreOpen OnOpen:True OnClose ClearMsg InitMsg OnPreOpen OnOpen:True",
            string.Join(" ", window.calls));
        Assert.Equal(1, window.clicks);
    }

    [Fact]
    public void TipMessageReachesTheTipWindowUntilItIsClosed()
    {
        Game.Start();
        Transform content = WindowManager.Instance.CreateWindow("MsgTipWindow").transform.Find("Content");
        Text tip = content.Find("txtTip").GetComponent<Text>();
        content.localPosition = Vector3.zero;

        MsgCenter.SendMsg(EventEnum.MsgShowTip, "hello");

        Assert.True(WindowManager.Instance.CreateWindow("MsgTipWindow").activeSelf);
        Assert.Equal("hello", tip.text);
        Game.Frames(12);
        Assert.Equal(20f, content.localPosition.y, 3);
        Game.Frames(48);
        Assert.Equal(40f, content.localPosition.y, 3);

        WindowManager.Instance.CloseWindow("MsgTipWindow");
        MsgCenter.SendMsg(EventEnum.MsgShowTip, "bye");
        Assert.False(WindowManager.Instance.CreateWindow("MsgTipWindow").activeSelf);
        Assert.Equal("hello", tip.text);
        WindowManager.Instance.OpenWindow("MsgTipWindow");
    }

    [Fact]
    public void NewFloorCloseButtonClosesHalfASecondLaterAndSendsTheProducerMessages()
    {
        Game.Start();
        int producerStarts = 0, producerRefreshes = 0;
        Dictionary<EventEnum, Action<object[]>> listener = new Dictionary<EventEnum, Action<object[]>>
        {
            { EventEnum.ProducerLevelUPStart, _ => producerStarts++ },
            { EventEnum.RefreshProducer, _ => producerRefreshes++ },
        };
        MsgCenter.AddListener(listener);
        try
        {
            WindowManager.Instance.OpenWindow("NewFloorWindow");
            GameObject go = WindowManager.Instance.CreateWindow("NewFloorWindow");
            go.transform.Find("Content/mask top/top/close").GetComponent<Button>().onClick.Invoke();

            Assert.Equal(1, producerStarts);
            Assert.Equal(1, producerRefreshes);
            Game.Frames(25);
            Assert.True(WindowManager.Instance.CreateWindow("NewFloorWindow").activeSelf);
            Game.Frames(10);
            Assert.False(WindowManager.Instance.CreateWindow("NewFloorWindow").activeSelf);

            // Closed, it no longer hears NewFloorHide.
            MsgCenter.SendMsg(EventEnum.NewFloorHide, null);
            Assert.Equal(1, producerStarts);
        }
        finally
        {
            MsgCenter.RemoveListener(listener);
        }
    }
}
