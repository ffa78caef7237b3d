using UnityEngine;
using UnityEngine.UI;

public partial class WorldView
{
    /// <summary>
    /// The second lorry's ad button: a watched ad opens the second lorry.
    /// </summary>
    public void ADOnClickUnLock()
    {
        GameTool.FindChildByName(itemGO, "ADUnlock").GetComponent<Button>().onClick.AddListener(() => GameRoot.Instance.RewardAD(() =>
        {
            GameData.MgrIns.GetSecondWorld().openLorry = true;
            GlobalEventSystem.EventTrigger("UnlockLorry", 2);
        }));
    }

    public void EnableParkUI(bool enable)
    {
        this.parkTipUI.SetActive(enable);
    }

    /// <summary>
    /// The forklift boards the lorry of lorryIndex, keeping its world position if worldPositionStays.
    /// </summary>
    public void GetOnCar(GameObject forklift, int lorryIndex, bool worldPositionStays)
    {
        forklift.transform.SetParent(GetLorryRoot(lorryIndex), worldPositionStays);
    }
}
