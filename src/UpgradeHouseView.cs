/*
 * Shows a house's locked or unlocked panel from an UpgradeHouseInfo and unlocks the house once the
 * player can pay. SetData stores the model object and the info, then points both of the info's
 * callbacks at RefreshUnlockUI, so any refresh or unlock on the info redraws this view.
 * RefreshUnlockUI reads IsUnlock, UnlockLeft and the unlock cost. When nothing is left and the
 * player's coins cover the cost, it calls Unlock, which goes through the info's Unlock and back
 * into RefreshUnlockUI. ClearData detaches the refresh callback again.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeHouseView
{
    #region vars
    /// <summary>
    /// 动态创建的模型物体
    /// </summary>
    protected GameObject itemGO;

    protected UpgradeHouseInfo info;

    /// <summary>
    /// 房间锁定界面
    /// </summary>
    protected GameObject lockGO;

    /// <summary>
    /// 房间解锁界面
    /// </summary>
    protected GameObject unlockGO;

    /// <summary>
    /// 解锁花销的文本容器
    /// </summary>
    protected Text txtCost;

    /// <summary>
    /// 解锁进度的填充图片
    /// </summary>
    protected Image imgFill;

    /// <summary>
    /// 解锁所需金钱显示UI位置
    /// </summary>
    protected Transform unlockPoint;

    protected GameObject upgradeTip;
    #endregion

    #region opertion
    /// <summary>
    /// 设置房间信息
    /// </summary>
    /// <param name="_itemGO"></param>
    /// <param name="_info"></param>
    public virtual void SetData(GameObject _itemGO, UpgradeHouseInfo _info)
    {
        itemGO = _itemGO;
        info = _info;
        // UpgradeHouseInfo.Unlock calls unlockAction directly, so this assignment has to be made
        // before the info is ever unlocked.
        info.refreshUnlock = RefreshUnlockUI;
        info.unlockAction = RefreshUnlockUI;
        RefreshUnlockUI();
    }

    /// <summary>
    /// 清理数据
    /// </summary>
    public void ClearData()
    {
        // The callback is cleared only while it is still this view's RefreshUnlockUI, so a handler
        // that another view set on the same info is kept. unlockAction is left set.
        if (null != info && info.refreshUnlock == RefreshUnlockUI)
        {
            info.refreshUnlock = null;
        }
    }

    /// <summary>
    /// 刷新解锁界面UI
    /// </summary>
    protected void RefreshUnlockUI()
    {
        if (info == null) return;

        if (info.IsUnlock)
        {
            imgFill.fillAmount = 1;
            imgFill.transform.parent.gameObject.SetActive(false);
            txtCost.gameObject.SetActive(false);

            lockGO.SetActive(false);
            unlockGO.SetActive(true);

            RefreshSign();
        }
        else
        {
            // The fill shows the share already paid. With UnlockLeft 250 and a cost of 1000,
            // leftRatio is 0.25 and the fill is 0.75.
            double leftRatio = info.UnlockLeft / info.GetUnlockCost();
            imgFill.fillAmount = (float)(1 - leftRatio);
            imgFill.transform.parent.gameObject.SetActive(true);
            txtCost.gameObject.SetActive(true);

            double selfMoney = PlayerMgr.Instance.GetCoinAmount();
            if (info.UnlockLeft <= 0)
            {
                // 开始按金币花销解锁
                string ownedText = UnitConfig.FormatMoneyUI(selfMoney);
                string costText = UnitConfig.FormatMoneyUI(info.GetUnlockCost());
                txtCost.text = ownedText + "/" + costText;

                // 当钱全了的时候才开始解锁
                if (selfMoney >= info.GetUnlockCost())
                {
                    // Unlock leads back into RefreshUnlockUI through unlockAction, which now sees
                    // IsUnlock and draws the unlocked panel. The return keeps the locked panel
                    // below from being shown over it.
                    Unlock();
                    return;
                }
            }
            else
            {
                // 开始倒计时解锁
                txtCost.text = TimeUtil.FormatTime(info.UnlockLeft);
            }
            lockGO.SetActive(true);
            unlockGO.SetActive(false);
        }
    }

    /// <summary>
    /// 解锁房间
    /// </summary>
    protected void Unlock()
    {
        if (null != info)
        {
            // The info's Unlock spends the cost, saves the flag and calls back RefreshUnlockUI.
            info.Unlock();
        }
    }

    /// <summary>
    /// 获取解锁UI显示钱的位置
    /// </summary>
    /// <returns></returns>
    public Transform GetUnlockPoint()
    {
        return unlockPoint;
    }

    /// <summary>
    /// 当强化或者解锁房间需要刷新角标
    /// </summary>
    public virtual void RefreshSign()
    {

    }
    #endregion
}
