using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scene roots of the game (the player, the cars, the worlds' lines) and the world switch.
/// </summary>
public class GameMgr : Singleton<GameMgr>
{
    public Transform PlayerRoot;
    public Transform CarObjectListRoot;
    public GameWorld[] world;
    public List<Product_Nugget> curIngots = new List<Product_Nugget>();
    public bool worldChanging;
    public int playerCapacity;

    /// <summary>
    /// Builds the scene roots: the player's, the cars' and each world's lines.
    /// </summary>
    public void Init()
    {
        throw new NotImplementedException();
    }

    public void QuitWorld(int worldID)
    {
        throw new NotImplementedException();
    }

    public void OnNewWorld(int worldID, AudioTag tag)
    {
        throw new NotImplementedException();
    }

    public void ResetIngotPoolPosition()
    {
        throw new NotImplementedException();
    }

    public void OnLoseWorld2()
    {
        throw new NotImplementedException();
    }

    public void AddCarCapacity(int num)
    {
        throw new NotImplementedException();
    }

    public float GetMiningSpeed()
    {
        throw new NotImplementedException();
    }
}

public class GameWorld
{
    public Transform lorryLines;
    public Transform factoryLines;
}

public enum AudioTag
{
    HEIST,
}
