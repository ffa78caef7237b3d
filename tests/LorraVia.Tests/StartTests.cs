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
}
