/*
 * Holds a map button, an item object and five counters (double gain, auto mech, speed, golden,
 * miner), each with a GameObject and a Text, plus message handlers. Of these, only EnableGolden
 * has a body here.
 */
using NM;
using UnityEngine;
using UnityEngine.UI;

public partial class CountDownPanel
{
    private Button btnMap;

    private GameObject itemGO;

    private GameObject doubleGainCount;

    private GameObject autoMechCount;

    private GameObject speedCount;

    private GameObject goldenCount;

    private GameObject minerCount;

    private Text txtDoubleGain;

    private Text txtAutoMech;

    private Text txtSpeed;

    private Text txtGolden;

    private Text txtMiner;

    public void OnPreOpen()
    {
    }

    public void InitMsg()
    {
    }

    public void ClearMsg()
    {
    }

    private void EnableGolden(object[] _objs)
    {
        // The array's contents are never read. An empty array ends the golden message here, and
        // any non-empty array leads to GoldenStart(0).
        if (_objs.Length <= 0)
            return;

        GoldenStart(0);
    }

    private void ChangeWorld(object[] _objs)
    {
    }

    private void UseAD(object[] _objs)
    {
    }

    private void RefreshADCount(object[] _objs)
    {
    }

    private void OnOpenMap()
    {
    }
}
