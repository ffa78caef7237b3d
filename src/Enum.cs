/*
 * Lists boost levels and battle states; values are ordinals, so Boost_x2 is 0, not 2.
 */
using UnityEngine;


public enum BoostType
{
    Boost_x2,
    Boost_x4,
    Boost_x5,
    Boost_x10,
    Boost_x20,
    Boost_x50,
    Boost_x100,
    Boost_x500,
    Boost_x1000,
}


public enum BattleState
{
    Wait,
    Game,
    Pause,
    WaitRevive,
    GameOver,
}
