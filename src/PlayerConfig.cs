using System.Collections.Generic;

/// <summary>
/// Player settings read from Config/PlayerConfig, and the message keys of the ad manager.
/// </summary>
public static class PlayerConfig
{
    public const string CHANGE_WORLD = "CHANGE_WORLD";
    public const string ENABLE_GOLDEN = "ENABLE_GOLDEN";
    public const string SHOW_INTER_AD = "SHOW_INTER_AD";
    public const string RESET_AUTO_AD = "RESET_AUTO_AD";
    public const string UI_SPEED_BTN_CHANGE_STATE = "UI_SPEED_BTN_CHANGE_STATE";
    public const string MINING_USED = "MINING_USED";
    public const string CLAIM_CHALLENGE = "CLAIM_CHALLENGE";
    public const string GOLDEN_USED = "GOLDEN_USED";
    public const string USE_AD = "USE_AD";

    public static Dictionary<string, string> configInfos;
}
