/*
 * Lists four upgrade kinds and five using kinds, each numbered from zero.
 */
using UnityEngine;

public enum UpgradeType
{
    Speed,
    Capacity,
    Count,
    Mining
}

public enum UsingType
{
    Man,
    Car,
    Worker,
    Submit,
    CarDeliverMiner
}
