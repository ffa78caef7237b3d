using LorraVia;

public partial class NoAdsMgr
{
    /// <summary>
    /// Compares the rewarded ads watched with score.
    /// </summary>
    public bool CompareScoreAD(ComparerType type, int score) { return type == ComparerType.Less && AdManager.Instance.RewardAdCount < score; }

    /// <summary>
    /// Whether the time-limited ad removal (SetLimit) is still running.
    /// </summary>
    public bool InTimeTempAD() { return GetLimitTime() > 0; }
}

public enum ComparerType
{
    Less,
}
