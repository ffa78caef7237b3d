/*
 * Player mode is either Human, value zero, or Car, value one.
 */
using UnityEngine;

public enum PlayerMode
{
    Human,
    Car
}
