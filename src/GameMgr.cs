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
    public int playerCapacity = 10;
    public int carCapacity = 30;
    public float miningSpeed = 1f;

    /// <summary>
    /// Builds the scene roots: the player's, the cars' and each world's lines.
    /// </summary>
    public void Init()
    {
        PlayerRoot = new GameObject("PlayerRoot").transform;
        CarObjectListRoot = new GameObject("CarObjectListRoot").transform;
        GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/Car/Car"), CarObjectListRoot);
        world = new GameWorld[2];
        for (int i = 0; i < world.Length; i++)
        {
            Transform lines = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/World/Lines")).transform;
            lines.name = "Lines_" + i;
            world[i] = new GameWorld { lorryLines = lines.Find("LorryLines"), factoryLines = lines.Find("FactoryLines") };
        }
    }

    public void QuitWorld(int worldID)
    {
        world[worldID].lorryLines.parent.gameObject.SetActive(false);
        Debug.Log("[GameMgr] left world " + worldID);
    }

    /// <summary>
    /// Shows the new world's lines, brings back its lorries and ends the switch.
    /// </summary>
    public void OnNewWorld(int worldID, AudioTag tag)
    {
        world[worldID].lorryLines.parent.gameObject.SetActive(true);
        WorldMgr.Instance.GetInfo(worldID).Check(worldID);
        worldChanging = false;
        Debug.Log("[GameMgr] entered world " + worldID + " (" + tag + ")");
    }

    /// <summary>
    /// The recycled nuggets go back to the pool's origin, and none is live any more.
    /// </summary>
    public void ResetIngotPoolPosition()
    {
        foreach (Product_Nugget nugget in curIngots)
        {
            nugget.transform.localPosition = Vector3.zero;
        }

        curIngots.Clear();
    }

    /// <summary>
    /// World 2's lorries leave the scene; entering that world again brings them back.
    /// </summary>
    public void OnLoseWorld2()
    {
        foreach (Lorry lorry in world[1].lorryLines.GetComponentsInChildren<Lorry>())
        {
            GameObject.Destroy(lorry.gameObject);
        }
    }

    public void AddCarCapacity(int amount)
    {
        carCapacity += amount;
        Debug.Log("[GameMgr] car capacity " + carCapacity);
    }

    public float GetMiningSpeed()
    {
        return miningSpeed;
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
