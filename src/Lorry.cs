using System.Collections;
using UnityEngine;

/// <summary>
/// A lorry on a mountain line of a world.
/// </summary>
public class Lorry : MonoBehaviour
{
    public LorryInfo info;

    /// <summary>
    /// The lorry drives in (a second when played), then works its line's mountain.
    /// </summary>
    public IEnumerator OnLorryEnter(int worldID, bool playAnim = true)
    {
        if (playAnim)
        {
            yield return new WaitForSeconds(1f);
        }

        WorldMgr.Instance.GetInfo(worldID).mountainAvailable[info.lineID] = true;
        Debug.Log("[Lorry] world " + worldID + " line " + info.lineID + " lorry at work");
    }
}

public class LorryInfo
{
    public int lineID;
    public int capacity;
}

public class GameObjMgr : Singleton<GameObjMgr>
{
    /// <summary>
    /// A new lorry under the world's lorry lines, counted on its line.
    /// </summary>
    public Lorry CreateLorry(int worldID, int lineID)
    {
        Lorry lorry = new GameObject("Lorry_" + lineID).AddComponent<Lorry>();
        lorry.transform.SetParent(GameMgr.instance.world[worldID].lorryLines);
        WorldInfo info = WorldMgr.Instance.GetInfo(worldID);
        lorry.info = info.AddView(new LorryInfo { lineID = lineID });
        info.mountainLorry_Dic[lineID] = lorry;
        info.lorryCount_Dic[lineID]++;
        return lorry;
    }

    public void RecycleProductNugget(Product_Nugget nugget)
    {
        nugget.gameObject.SetActive(false);
    }
}
