/*
 * Smoke tests: startup must log that the managers started and log no errors, including over 120
 * more frames, and a scripted restart must show only the current world's lines as active.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void SceneStartsAndTicksWithoutErrors()
    {
        Game.Start();
        Assert.Contains("[GameRoot] managers started", Game.StartLog);
        Assert.DoesNotContain("Error:", Game.StartLog);
        Assert.DoesNotContain("Error:", Game.FramesLog(120));
    }

    [Fact]
    public void OnlyTheCurrentWorldsLinesShowAtStart()
    {
        Game.Start();
        int current = WorldMgr.Instance.CurWorldID;
        // 1 - current names the other of the worlds 0 and 1.
        string output = Game.Restart("frames 3", "show Lines_" + current, "show Lines_" + (1 - current));
        Assert.Contains("> show Lines_" + current + "\nLines_" + current + "\n", output.Replace("\r", ""));
        Assert.Contains("> show Lines_" + (1 - current) + "\nLines_" + (1 - current) + " (inactive)", output.Replace("\r", ""));
    }
}
