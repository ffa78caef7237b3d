/*
 * Shows a floating text tip that drifts its Content node upward and then closes its own window.
 * Text arrives through ShowTip or through the MsgShowTip message. Both set the label and ask
 * WindowManager to open the window. OnOpen then resets the timer, sets canCount and starts two
 * chained tweens. Update feeds CheckClose, which adds frame time only after canCount is set and
 * requests CloseWindow once countDuration is reached.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 飘窗提示，需要外部调用ShowTip传入文本
/// </summary>
public class MsgTipWindow : BaseWindowWrapper<MsgTipWindow>
{
    private Text txtTip;

    private Transform root;

    private bool canCount;

    private float countTimer;

    private float countDuration;

    protected override void InitCtrl()
    {
        txtTip = transform.Find("Content/txtTip").GetComponent<Text>();
        root = transform.Find("Content");
        Logger.Warning("初始化Msg");
    }

    protected override void OnPreOpen()
    {
    }

    protected override void OnOpen()
    {
        // The tip closes once its slide (1 s) is over.
        countTimer = 0f;
        countDuration = 1f;
        canCount = true;
        // The two legs run back to back, to local Y 20 and then to 40, so the rise ends just as
        // the timer reaches countDuration.
        root.DOLocalMoveY(20, 0.2f).OnComplete(delegate
        {
            root.DOLocalMoveY(40, 0.8f);
        });
    }

    protected override void InitMsg()
    {
        msgHandlerList.Add(EventEnum.MsgShowTip, SetMsg);
    }

    protected override void ClearMsg()
    {
        msgHandlerList.Remove(EventEnum.MsgShowTip);
    }

    private void Update()
    {
        CheckClose();
    }

    private void CheckClose()
    {
        if (!canCount)
            return;

        countTimer += Time.deltaTime;

        // The >= test lets a frame that overshoots still close the window. At 60 fps, about 60
        // frames of deltaTime reach 1 s.
        if(countTimer >= countDuration)
        {
            WindowManager.Instance.CloseWindow("MsgTipWindow");
        }
    }

    private void SetMsg(object[] _objs)
    {
        if (_objs.Length <= 0)
            return;

        // The as cast gives null for a non-string first argument rather than throwing.
        txtTip.text = _objs[0] as string;
        WindowManager.Instance.OpenWindow("MsgTipWindow");
    }

    public void ShowTip(string msg)
    {
        txtTip.text = msg;
        WindowManager.Instance.OpenWindow("MsgTipWindow");
    }
}
