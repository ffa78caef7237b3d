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
    /// The forklift boards the lorry at position; b keeps its world position.
    /// </summary>
    public void GetOnCar(GameObject forklift, int position, bool b)
    {
        forklift.transform.SetParent(GetLorryRoot(position), b);
    }
}
