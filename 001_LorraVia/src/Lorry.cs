using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A lorry on a mountain line of a world.
/// </summary>
public class Lorry : MonoBehaviour
{
    public LorryInfo info;

    public IEnumerator OnLorryEnter(int worldID, bool playAnim = true)
    {
        throw new NotImplementedException();
    }
}

public class LorryInfo
{
}

public class GameObjMgr : Singleton<GameObjMgr>
{
    public Lorry CreateLorry(int worldID, int lineID)
    {
        throw new NotImplementedException();
    }

    public void RecycleProductNugget(Product_Nugget nugget)
    {
        throw new NotImplementedException();
    }
}
