/// <summary>
/// ProductCoin is 2 here but 1 in CurrencyType, so convert by name.
/// </summary>
public enum RewardType
{
    Cash,
    Item,
    ProductCoin,
}

public enum ShopItemState
{
    InUse,
    CanUse,
    Lock
}
