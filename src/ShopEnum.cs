/// <summary>
/// Lists shop reward kinds and item states: in use, usable, locked.
/// </summary>
public enum RewardType
{
    Cash,
    Item,
    ProductCoin,
    Golden,
    ManX2,
    ManX3,
    CarX3,
}

public enum ShopItemState
{
    InUse,
    CanUse,
    Lock
}
