/// <summary>
/// Three enums list currency kinds, game states and message kinds, each numbered from zero.
/// </summary>
public enum CurrencyType
{
    Cash,
    ProductCoin,
    WORD_EXP,
    ROLE_COIN,
    ROLE_DIAMOND,
}

public enum GameState
{
    None,
    Loading,
    Main,
    Battle,
    GameOver,

}

public enum MsgType
{
    NoCoin,   //金币不足
    NoAd      //广告无库存
}
