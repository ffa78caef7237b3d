/*
 * Drives player, car and golden-mode behaviour end to end. Each test calls Game.Start, feeds
 * simulated mouse input or MsgMgr messages, steps Game.Frames, then asserts on transforms,
 * PlayerMgr state and PlayerPrefs. Listeners added to MsgMgr are removed before the final asserts,
 * so later messages cannot change the counted values. The golden test sends ResetData before each
 * case so CheckCanEnableGolden starts out true.
 */
using System;
using UnityEngine;
using Xunit;

public class PlayerTests
{
    /// <summary>
    /// Frames enough for the stand-in ad to give its reward.
    /// </summary>
    private const int AD_FRAMES = 60;

    [Fact]
    public void PlayerWalksTheWayTheMouseIsDraggedAndStopsAndSubmitsOnRelease()
    {
        Game.Start();
        PlayerMgr.Instance.SwitchMode(PlayerMode.Human);
        Transform player = PlayerMgr.Instance.GetPlayer();
        int submits = 0;
        // Kept in a variable so RemoveListener gets the same delegate instance that was added.
        Action<object[]> count = _ => submits++;
        MsgMgr.Instance.AddListener(MsgName.StartSubmit, count);

        Input.SetMouseDown(100, 100);
        Game.Frames(1);
        Vector3 from = player.position;
        // Ten frames with the button held but no drag must leave the player where it was one frame
        // after the press.
        Game.Frames(10);
        Assert.Equal(from, player.position);
        // Dragging from (100, 100) to (900, 1800) raises both screen coordinates, and the asserts
        // expect world x and z to grow with them.
        Input.SetMouseDrag(900, 1800);
        Game.Frames(30);
        Vector3 walked = player.position;
        Assert.Equal(0, submits);
        Input.SetMouseUp(900, 1800);
        Game.Frames(5);
        MsgMgr.Instance.RemoveListener(MsgName.StartSubmit, count);

        Assert.True(walked.x > from.x && walked.z > from.z);
        Assert.Equal(1, submits);
        // walked was read before the release, so equality after five more frames shows the player
        // stops on release.
        Assert.Equal(walked, player.position);
    }

    [Fact]
    public void CarModeDragDrivesTheCarAndParkingResetsThePlayer()
    {
        Game.Start();
        Transform car = PlayerMgr.Instance.GetCar();
        Transform player = PlayerMgr.Instance.GetPlayer();
        Vector3 start = car.position;
        MsgMgr.Instance.SendMsg(MsgName.GetOnCar);
        // GetOnCar alone, without SwitchMode, is expected to put PlayerMgr in car mode.
        Assert.Equal(PlayerMode.Car, PlayerMgr.Instance.mode);

        Input.SetMouseDown(540, 960);
        Game.Frames(1);
        // A straight drag down the screen keeps x at 540, so the car should move along z only, by
        // about CAR_MOVE_SPEED within 5 percent over these 60 frames.
        Input.SetMouseDrag(540, 1500);
        Game.Frames(60);
        Input.SetMouseUp(540, 1500);
        Game.Frames(1);
        Vector3 driven = car.position;
        Game.Frames(5);
        Assert.Equal(driven, car.position);
        Assert.Equal(start.x, driven.x, 3);
        Assert.InRange(driven.z - start.z, PlayerInfo.CAR_MOVE_SPEED * 0.95f, PlayerInfo.CAR_MOVE_SPEED * 1.05f);

        // The player is moved off by (3, 0, 4) so that the reset to PlayerRoot can be observed.
        player.position += new Vector3(3f, 0f, 4f);
        MsgMgr.Instance.SendMsg(MsgName.ParkCar);
        PlayerMgr.Instance.SwitchMode(PlayerMode.Human);
        Assert.Equal(GameMgr.Instance.PlayerRoot.position, player.position);
        Assert.Equal(start, car.position);
    }

    [Fact]
    public void AddManCapacityChangesThePlayerCapacity()
    {
        Game.Start();
        int before = PlayerMgr.Instance.GetPlayerCapacity();
        MsgMgr.Instance.SendMsg(MsgName.AddManCapacity, 3);
        Assert.Equal(before + 3, PlayerMgr.Instance.GetPlayerCapacity());
    }

    [Fact]
    public void GoldenRules()
    {
        Game.Start();
        bool tip = false;
        Action<object[]> showTip = args => tip = (bool)args[0];
        MsgMgr.Instance.AddListener(MsgName.ShowContinueTip, showTip);

        // CheckContinueSubmit: the tip follows CheckCanEnableGolden, whatever the stored flag.
        MsgMgr.Instance.SendMsg(MsgName.ResetData);
        PlayerPrefs.SetInt("UseGolden", 1);
        MsgMgr.Instance.SendMsg(MsgName.CheckContinueSubmit);
        Assert.True(tip);
        MsgMgr.Instance.RemoveListener(MsgName.ShowContinueTip, showTip);

        // UseAD 0: golden and its stored flag come with the ad's reward; no ad, neither.
        MsgMgr.Instance.SendMsg(MsgName.ResetData);
        PlayerPrefs.SetInt("UseGolden", 0);
        // The ad is not ready when UseAD is sent and becomes ready only afterwards; the flag
        // staying 0 shows the earlier request is not replayed.
        MaxAdManager.Instance.IsRewardedReady = false;
        MsgMgr.Instance.SendMsg(MsgName.UseAD, 0);
        MaxAdManager.Instance.IsRewardedReady = true;
        Game.Frames(AD_FRAMES);
        Assert.Equal(0, PlayerPrefs.GetInt("UseGolden"));
        MsgMgr.Instance.SendMsg(MsgName.UseAD, 0);
        // Golden is still available right after the send, so it is granted only when the reward
        // arrives frames later.
        Assert.True(PlayerMgr.Instance.CheckCanEnableGolden());
        Game.Frames(AD_FRAMES);
        Assert.Equal(1, PlayerPrefs.GetInt("UseGolden"));
        Assert.False(PlayerMgr.Instance.CheckCanEnableGolden());

        // UseAD 1 and 2 switch golden on with the ad's reward too.
        foreach (int type in new[] { 1, 2 })
        {
            MsgMgr.Instance.SendMsg(MsgName.ResetData);
            MsgMgr.Instance.SendMsg(MsgName.UseAD, type);
            Assert.True(PlayerMgr.Instance.CheckCanEnableGolden());
            Game.Frames(AD_FRAMES);
            Assert.False(PlayerMgr.Instance.CheckCanEnableGolden());
        }
    }
}
