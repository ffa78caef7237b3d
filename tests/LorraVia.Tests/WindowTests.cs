/*
 * Tests two message-driven windows. The tip window slides its content up, hides after a fixed
 * number of frames, then takes the next tip. The new-floor window's close button sends the
 * producer messages at once and hides a few frames later.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WindowTests
{
    [Fact]
    public void TipShowsSlidesClosesAfterItsSlideAndShowsTheNextTip()
    {
        Game.Start();
        GameObject window = WindowManager.Instance.CreateWindow("MsgTipWindow");
        Transform content = window.transform.Find("Content");
        Text tip = content.Find("txtTip").GetComponent<Text>();
        // Seventy frames first let any tip from startup finish, and the content is reset so its y
        // offset is measured from 0.
        Game.Frames(70);
        content.localPosition = Vector3.zero;

        MsgCenter.SendMsg(EventEnum.MsgShowTip, "first");
        Assert.True(window.activeSelf);
        Assert.Equal("first", tip.text);
        Game.Frames(12);
        // Content is at y 20 after 12 frames, is still shown at 55, and is at y 40 and hidden by
        // 70.
        Assert.Equal(20f, content.localPosition.y, 3);
        Game.Frames(43);
        Assert.True(window.activeSelf);
        Game.Frames(15);
        Assert.Equal(40f, content.localPosition.y, 3);
        Assert.False(window.activeSelf);

        MsgCenter.SendMsg(EventEnum.MsgShowTip, "second");
        Assert.True(window.activeSelf);
        Assert.Equal("second", tip.text);
        Game.Frames(70);
        Assert.False(window.activeSelf);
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
        // The dictionary is added and removed as one unit; the finally block removes it even when
        // an assert fails.
        MsgCenter.AddListener(listener);
        try
        {
            WindowManager.Instance.OpenWindow("NewFloorWindow");
            GameObject go = WindowManager.Instance.CreateWindow("NewFloorWindow");
            go.transform.Find("Content/mask top/top/close").GetComponent<Button>().onClick.Invoke();

            Assert.Equal(1, producerStarts);
            Assert.Equal(1, producerRefreshes);
            // The window hides between 25 and 35 frames after the click.
            Game.Frames(25);
            Assert.True(WindowManager.Instance.CreateWindow("NewFloorWindow").activeSelf);
            Game.Frames(10);
            Assert.False(WindowManager.Instance.CreateWindow("NewFloorWindow").activeSelf);

            // Closed, it still hears NewFloorHide.
            string log = Game.Log(() => MsgCenter.SendMsg(EventEnum.NewFloorHide, null));
            Assert.Contains("[SoundEffectMgr] play ButtonClick", log);
            Assert.Equal(2, producerStarts);
        }
        finally
        {
            MsgCenter.RemoveListener(listener);
        }
    }
}
