using System;
using LorraVia;

/// <summary>
/// Offers a rewarded ad. Its watch button plays one through AdManager and, once the ad has paid,
/// sends the success message it was opened with (WindowMgr.Open) and closes; closing without
/// watching grants nothing.
/// </summary>
public class WindowWatchAD : BaseWindowWrapper<WindowWatchAD>
{
    public EventEnum successMsg;

    /// <summary>
    /// Runs when the window closes.
    /// </summary>
    public Action onClose;

    protected override void InitCtrl()
    {
        AddBtnClickMsg(transform.Find("Content/BtnWatch").gameObject, OnWatchClick);
        AddBtnClickMsg(transform.Find("Content/BtnClose").gameObject, CloseSelf);
    }

    protected override void OnClose()
    {
        onClose?.Invoke();
        onClose = null;
    }

    private void OnWatchClick()
    {
        AdManager.Instance.ShowRewardAD(AdType.FreeUpgrade, () =>
        {
            MsgCenter.SendMsg(successMsg, null);
            CloseSelf();
        });
    }
}
