/*
 * Popup announcing a new floor. The close button posts NewFloorHide, and this window handles that
 * same message in OnUIOut. OnUIOut schedules the window's close half a second later when it is
 * active. It then posts ProducerLevelUPStart and RefreshProducer and plays the button-click sound.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class NewFloorWindow : BaseWindowWrapper<NewFloorWindow>
{
    private Transform productionRoot;

    private Button btnOK;

    private Animator anim;

    private EventMgr eventMgr;

    protected override void InitCtrl()
    {
        btnOK = transform.Find("Content/mask top/top/close").GetComponent<Button>();

        btnOK.onClick.AddListener(OnOKClick);

        Logger.Warning("初始化新楼层弹窗");
    }

    protected override void OnPreOpen()
    {

    }

    protected override void OnOpen()
    {
    }

    protected override void InitMsg()
    {
        msgHandlerList.Add(EventEnum.NewFloorShow, SetNew);
        msgHandlerList.Add(EventEnum.NewFloorHide, OnUIOut);
    }

    protected override void ClearMsg()
    {
        msgHandlerList.Remove(EventEnum.NewFloorShow);
        msgHandlerList.Remove(EventEnum.NewFloorHide);
    }

    private void OnOKClick()
    {
        // The click does not close anything directly; OnUIOut receives this message and does the
        // close and the follow-up messages.
        MsgCenter.SendMsg(EventEnum.NewFloorHide, null);
    }

    private void SetNew(object[] _objs)
    {
    }

    private void OnUIOut(object[] _args)
    {
        // When the window is already hidden, no close is scheduled, but the producer messages and
        // the sound still go out.
        if (gameObject.activeInHierarchy)
        {
            // The 0.5 s delay keeps the popup on screen briefly before WindowManager closes it.
            timer.Add(0.5f, delegate (object[] _objs)
            {
                WindowManager.Instance.CloseWindow("NewFloorWindow");
            });
        }
        MsgCenter.SendMsg(EventEnum.ProducerLevelUPStart, null);
        MsgCenter.SendMsg(EventEnum.RefreshProducer, null);

        SoundEffectMgr.Instance.PlayAudio((int)CommEnum.SoundEffectType.ButtonClick);
    }
}
