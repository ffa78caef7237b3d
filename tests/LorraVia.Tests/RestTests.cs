/*
 * Checks scene loading against GameStateMgr, plus three helpers: version comparison, the parabola
 * and the reset-worker notify.
 */
using LorraVia.Bundles.Internal;
using UnityEngine;
using Xunit;

public class RestTests
{
    [Fact]
    public void LoadSceneSwitchesStateAtOnceOrWhenTheSceneIsReady()
    {
        Game.Start();
        // With the third argument true the state changes within the call; with false it is still
        // Battle after 3 frames and is Main by 43.
        LoadSceneMgr.Instance.LoadScene("Battle", GameState.Battle, true);
        Assert.Equal(GameState.Battle, GameStateMgr.Instance.curState);
        LoadSceneMgr.Instance.LoadScene("Main", GameState.Main, false);
        Game.Frames(3);
        Assert.Equal(GameState.Battle, GameStateMgr.Instance.curState);
        Game.Frames(40);
        Assert.Equal(GameState.Main, GameStateMgr.Instance.curState);
    }

    [Fact]
    public void CompareVersionsByNumericPieces()
    {
        // Pieces compare as numbers, so 10 beats 9; per the asserts below, missing trailing pieces
        // count as 0 and letters are ignored.
        Assert.Equal(VersionComparisonResult.Greater, Tracking.CompareVersions("1.10", "1.9"));
        Assert.Equal(VersionComparisonResult.Lesser, Tracking.CompareVersions("1.2", "1.10"));
        Assert.Equal(VersionComparisonResult.Equal, Tracking.CompareVersions("1.2", "1.2.0"));
        Assert.Equal(VersionComparisonResult.Equal, Tracking.CompareVersions("1.2.0", "1.2"));
        Assert.Equal(VersionComparisonResult.Greater, Tracking.CompareVersions("1.2.1", "1.2"));
        Assert.Equal(VersionComparisonResult.Lesser, Tracking.CompareVersions("1.2", "1.2.1"));
        Assert.Equal(VersionComparisonResult.Equal, Tracking.CompareVersions("v1.2b", "1.2"));
    }

    [Fact]
    public void ParabolaPeaksAtHalfwayOverTheStraightLine()
    {
        // At t 0.5 the result is the straight-line midpoint raised by the height: (2, 0, 0) plus 2
        // gives (2, 2, 0), and (2, 2) plus 2 in y gives (2, 4).
        Assert.Equal(new Vector3(2, 2, 0), EMath.Parabola(new Vector3(0, 0, 0), new Vector3(4, 0, 0), 2, 0.5f));
        Assert.Equal(new Vector2(2, 4), EMath.Parabola(new Vector2(0, 1), new Vector2(4, 3), 2, 0.5f));
    }

    [Fact]
    public void ResetWorkerReachesTheRoom()
    {
        Game.Start();
        GameProxy.Notify.Send(GameNotify.RESET_WORKER, 3);
        Assert.Equal(3, GameProxy.Manager.Room.removeWorkerRoom);
    }
}
