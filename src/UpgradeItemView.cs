/*
 * Drives one row of the upgrade list for an UpgradeInfo slot. The constructor binds child controls
 * by name, SetData stores the slot, and Refresh fills the texts, chooses which buttons show from
 * the slot's State and Level, and adds the click handlers. Recycle clears the texts and removes
 * those handlers, so each Refresh is expected to follow a SetData after the last Recycle. TryBuy
 * pays coins, FreeBuy upgrades after a watched ad, TryUnlock unlocks a waiting slot and upgrades
 * it, and the lock button opens the unlock window. Level and GetValue build the level label from
 * the slot's executeValue table.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI模块-强化-单条数据表现类
/// </summary>
public class UpgradeItemView
{
    #region vars
    /// <summary>
    /// one item go
    /// </summary>
    private GameObject itemGO;

    /// <summary>
    /// 一条强化信息
    /// </summary>
    /// <returns></returns>
    private UpgradeInfo info;

    /// <summary>
    /// 标题
    /// </summary>
    private Text txtTitle;

    /// <summary>
    /// 图标
    /// </summary>
    private Image imgIcon;

    /// <summary>
    /// 等级
    /// </summary>
    private Image imgRate;

    /// <summary>
    /// 等级
    /// </summary>
    private Text txtLevel;

    /// <summary>
    /// 描述
    /// </summary>
    private Text txtDesc;

    /// <summary>
    /// 购买按钮
    /// </summary>
    private Button btnBuy;

    /// <summary>
    /// 消耗
    /// </summary>
    private Text txtCost;
    private Image imgBuy;

    private Shadow shaBuy;

    /// <summary>
    /// 广告按钮
    /// </summary>
    private Button btnAD;

    private GameObject btnMax;

    /// <summary>
    /// 解锁按钮
    /// </summary>
    private Button btnUnlock;

    /// <summary>
    /// 等级解锁
    /// </summary>
    private GameObject txtLock;

    /// <summary>
    /// Handle of the coroutine that re-enables btnUnlock after TryUnlock disables it. Recycle stops
    /// it.
    /// </summary>
    private Coroutine delayEnableUnlockBtn;
    #endregion

    /// <summary>
    /// Binds the controls of an item made from the view Windows/UpgradeItem.
    /// </summary>
    public UpgradeItemView(GameObject go)
    {
        itemGO = go;
        Transform t = go.transform;
        txtTitle = t.Find("txtTitle").GetComponent<Text>();
        imgIcon = t.Find("imgIcon").GetComponent<Image>();
        imgRate = t.Find("imgRate").GetComponent<Image>();
        txtLevel = t.Find("txtLevel").GetComponent<Text>();
        txtDesc = t.Find("txtDesc").GetComponent<Text>();
        btnBuy = t.Find("btnBuy").GetComponent<Button>();
        txtCost = t.Find("txtCost").GetComponent<Text>();
        imgBuy = t.Find("imgBuy").GetComponent<Image>();
        // The shadow is read from the txtCost object, not from imgBuy. Refresh sets its offset for
        // each state.
        shaBuy = t.Find("txtCost").GetComponent<Shadow>();
        btnAD = t.Find("btnAD").GetComponent<Button>();
        btnMax = t.Find("btnMax").gameObject;
        btnUnlock = t.Find("btnUnlock").GetComponent<Button>();
        txtLock = t.Find("txtLock").gameObject;
    }

    /// <summary>
    /// Sets the slot the item shows; Refresh then shows it.
    /// </summary>
    public void SetData(UpgradeInfo info)
    {
        this.info = info;
    }

    /// <summary>
    /// 回收时调用一次
    /// </summary>
    public void Recycle()
    {
        if (null != delayEnableUnlockBtn)
        {
            CoDelegator.StopCoroutineEx(delayEnableUnlockBtn);
            // The stopped coroutine no longer re-enables the unlock button, so it is done here.
            btnUnlock.enabled = true;
        }
        this.info = null;
        this.txtTitle.text = "";
        this.imgIcon.sprite = null;

        this.txtLevel.text = "";
        this.txtCost.text = "";
        this.txtDesc.text = "";
        // Refresh adds listeners without removing old ones, so clearing them here keeps a reused
        // item from firing the handlers of its earlier slot.
        this.btnBuy.onClick.RemoveAllListeners();
        this.btnAD.onClick.RemoveAllListeners();
        this.btnUnlock.onClick.RemoveAllListeners();
    }

    #region btn func

    /// <summary>
    /// Reads both unlock tables at Level + 1, so each array needs an entry past the current level.
    /// When the remaining amount is above zero, the button is disabled for 0.3 seconds. With coins
    /// of at least unlockCost, the slot is unlocked and the level rises for free. Otherwise Upgrade
    /// charges GetCost or opens the coin window. unlockPrice is deducted in both cases, before
    /// Upgrade checks the coins.
    /// </summary>
    private void TryUnlock()
    {
        // 花钱解锁下一级强化房间
        int nextLevel = info.Level + 1;
        // 解锁动作剩余金币
        double leftMoney = info.refUpgrade.unlock[nextLevel];
        // 解锁需要的总金币
        double allMoney = info.refUpgrade.unlockCost[nextLevel];
        // 玩家金币是否足够
        bool enoughMoney = PlayerMgr.Instance.GetCoinAmount() >= allMoney;
        if (leftMoney > 0)
        {
            btnUnlock.enabled = false;
            delayEnableUnlockBtn = CoDelegator.Coroutine(DelayEnableUnlockBtn());
        }

        // 解锁完成 直接升级 跳过解锁
        bool isFree = false;
        // Unlock saves State as Unlock and sets the slot's unlockTag key for this world to 1.
        // isFree then keeps Upgrade from charging GetCost.
        if (enoughMoney)
        {
            info.Unlock();
            isFree = true;
        }
        // 扣除玩家金币 玩家UI金币面板减弱增加动画
        PlayerMgr.Instance.ChangeMoney(ResourceType.Coin, -info.refUpgrade.unlockPrice, EventEnum.MONEY_REDUCE, info.refUpgrade.roomType);
        // 扣除强化房间剩余金币
        info.Upgrade(isFree);
    }

    private void SuccessUnlockAD()
    {
        // 解锁下一级强化房间
        int nextLevel = info.Level + 1;
        // 解锁动作剩余金币
        double leftMoney = info.refUpgrade.unlock[nextLevel];
        // 解锁需要的总金币
        double allMoney = info.refUpgrade.unlockCost[nextLevel];
        // 玩家金币是否足够
        bool enoughMoney = PlayerMgr.Instance.GetCoinAmount() >= allMoney;
    }
    #endregion

    /// <summary>
    /// 每次显示或者创建时调用
    /// </summary>
    public void Refresh()
    {
        this.imgIcon.sprite = this.info.refUpgrade.imgIcon;
        this.txtTitle.text = Util.Localization.Get(this.info.refUpgrade.Title);
        this.txtDesc.text = Util.Localization.Get(this.info.refUpgrade.Desc) + ":";

        // WaitToUnlock shows a half-filled bar and hides all four buttons and the max mark.
        // btnUnlock still gets its interactable state and a TryUnlock listener below.
        if (info.State == UnlockState.WaitToUnlock)
        {
            txtLevel.text = Level(info.Level);
            imgRate.fillAmount = 0.5f;
            // 如果解锁动作还没达成 强制转换成锁定 状态
            txtLock.SetActive(true);
            btnAD.gameObject.SetActive(false);
            btnMax.SetActive(false);
            btnBuy.gameObject.SetActive(false);
            btnUnlock.gameObject.SetActive(false);

            // During a guide flow, the button changes only at step OPEN_ROOM_1, where it follows
            // whether coins cover GetCost. At other guide steps it keeps its previous state, and
            // with no flow it is enabled.
            if (GuideMgr.Instance.HasFlow())
            {
                if ((int)GuideStepEnum.OPEN_ROOM_1 == GuideMgr.Instance.GetCurStep())
                {
                    if (PlayerMgr.Instance.GetCoinAmount() >= info.GetCost())
                    {
                        btnUnlock.interactable = true;
                    }
                    else
                    {
                        btnUnlock.interactable = false;
                    }
                }
            }
            else
            {
                btnUnlock.interactable = true;
            }

            this.imgBuy.gameObject.SetActive(true);
            this.shaBuy.effectDistance = new Vector2(-9, 9);
            this.txtCost.text = UnitConfig.FormatMoneyUI(info.refUpgrade.unlock[info.Level + 1]);

            // 玩家金币是否足够
            bool enoughMoney = PlayerMgr.Instance.GetCoinAmount() >= info.refUpgrade.unlock[info.Level + 1];
            // The sprite tells the player whether coins cover unlock[Level + 1]. Both branches add
            // the same TryUnlock listener.
            if (enoughMoney)
            {
                imgBuy.sprite = AtlasUtil.GetAtlasSprite(AtlasNameCommon.UpgradeRoomView, "btn_write");
                btnUnlock.onClick.AddListener(TryUnlock);
            }
            else
            {
                imgBuy.sprite = AtlasUtil.GetAtlasSprite(AtlasNameCommon.UpgradeRoomView, "btn_red");
                btnUnlock.onClick.AddListener(TryUnlock);
            }

            btnBuy.onClick.AddListener(TryUnlock);

        }
        else
        {
            this.txtLevel.text = Level(info.Level);
            // The bar fills by tenths of the level: Level 3 gives 0.3, and Level 10 gives a full
            // bar.
            this.imgRate.fillAmount = this.info.Level / 10f;
            // The Lock state offers only the unlock button, which opens WindowUnlockRoom for this
            // row's table entry.
            if (info.State == UnlockState.Lock)
            {
                btnAD.gameObject.SetActive(false);
                btnBuy.gameObject.SetActive(false);
                btnUnlock.gameObject.SetActive(true);
                btnMax.SetActive(false);

                txtCost.text = Util.Localization.Get("Loc_021");
                btnUnlock.onClick.AddListener(() =>
                {
                    WindowMgr.Open(WindowNames.WindowUnlockRoom, info.refUpgrade);
                });
            }
            else if (info.CheckMax())
            {//已满级
                // CheckMax is true from Level executeValue.Length - 1 onward. Only the max mark
                // shows.
                txtLock.SetActive(false);

                btnMax.SetActive(true);
                btnAD.gameObject.SetActive(false);
                btnBuy.gameObject.SetActive(false);
                btnUnlock.gameObject.SetActive(false);

            }
            else
            {
                btnMax.SetActive(false);
                btnAD.gameObject.SetActive(true);
                btnBuy.gameObject.SetActive(true);
                btnUnlock.gameObject.SetActive(false);

                txtLock.SetActive(false);
                // In a guide flow, the buy and ad buttons are enabled only when coins cover
                // GetCost. Without a flow they are always enabled.
                bool canUpgrade = info.CheckCanUpgrade();
                if (canUpgrade && GuideMgr.Instance.HasFlow())
                {
                    btnBuy.interactable = true;
                    btnAD.interactable = true;
                }
                else if (GuideMgr.Instance.HasFlow())
                {
                    btnBuy.interactable = false;
                    btnAD.interactable = false;
                }
                else
                {
                    btnBuy.interactable = true;
                    btnAD.interactable = true;
                }

                this.imgBuy.gameObject.SetActive(false);
                this.shaBuy.effectDistance = Vector2.zero;
                // At Level diamondCost.Length - 1 the label shows diamondCost[Level]. Otherwise it
                // shows GetCost, the coin cost rounded up after the PROPERTY_43 discount: a cost
                // of 101 with a 0.1 discount shows 91.
                if (info.Level == info.refUpgrade.diamondCost.Length - 1)
                {
                    // 最后一级 钻石强化
                    this.txtCost.text = UnitConfig.FormatMoneyUI(info.refUpgrade.diamondCost[info.Level]);
                }
                else
                {
                    this.txtCost.text = UnitConfig.FormatMoneyUI(info.GetCost());
                }

                btnBuy.onClick.AddListener(TryBuy);
                btnAD.onClick.AddListener(FreeBuy);
            }
        }
    }

    /// <summary>
    /// 获取当前等级的执行值
    /// </summary>
    /// <returns></returns>
    private float GetValue()
    {
        // Level 0 shows 0 whatever the table holds. At Level 10, most tags read executeValue[10],
        // while MACHINE_SHOP_PASSIVE_TIME_ENCHANCE reads executeValue[9]. Other levels read
        // executeValue[Level].
        if (info.Level == 0)
        {
            return 0;
        }
        float value = info.refUpgrade.executeValue[info.Level];
        if (info.Level == 10 && info.refUpgrade.tag != TableTag.MACHINE_SHOP_PASSIVE_TIME_ENCHANCE)
        {
            value = info.refUpgrade.executeValue[10];
        }
        else if (info.Level == 10 && info.refUpgrade.tag == TableTag.MACHINE_SHOP_PASSIVE_TIME_ENCHANCE)
        {
            value = info.refUpgrade.executeValue[9];
        }
        return value;
    }

    private void TryBuy()
    {
        // Upgrade shows a tip at max level, opens the coin window and logs when coins fall short,
        // and otherwise charges GetCost.
        info.Upgrade();
    }

    // 协同解锁强化房间按钮协同关键性（防止动画未播完就解锁成功删除了强化房间关键引用，动画播完时引用为空的风险）
    IEnumerator DelayEnableUnlockBtn()
    {
        yield return new WaitForSeconds(0.3f);
        btnUnlock.enabled = true;
    }

    /// <summary>
    /// 免费升级
    /// </summary>
    private void FreeBuy()
    {
        // When no ad upgrade is allowed, CheckUpgradeAD reports the reason through erro. The tip
        // then shows it and WindowAD opens.
        if (PlayerMgr.Instance.CheckUpgradeAD(out string erro))
        {
            // This item hears the ad's success message while the ad window is open.
            System.Action<object[]> onSuccess = _objs => SuccessAD();
            // The same onSuccess instance is added on open and removed on close, so the removal
            // matches the registration.
            WindowMgr.Open(WindowNames.WindowWatchAD, () => MsgCenter.AddListener(EventEnum.AD_SUCCESS_UPGRADE_COMMON, onSuccess), () => MsgCenter.RemoveListener(EventEnum.AD_SUCCESS_UPGRADE_COMMON, onSuccess), true, true, EventEnum.AD_SUCCESS_UPGRADE_COMMON);
        }
        else
        {
            PopTipMgr.TryShow(erro, 1);
            WindowMgr.Open(WindowNames.WindowAD, true);
        }
    }

    public void SuccessAD()
    {
        // Counts the ad upgrade, then upgrades for free so no coins are taken.
        PlayerMgr.Instance.AddUpgradeCount();
        info.Upgrade(true);
        PackageMgr.TryShowTip();
    }

    /// <summary>
    /// UI显示当前等级 形式为"当前等级(当前执行值)"
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    private string Level(int level)
    {
        //超过10级 显示10

        int levelValue = level <= 10 ? level : 10;
        // The displayed level stops at 10, so Level 12 shows as Lv 10. Move speed rows show the
        // raw float as a percent, like (+12.5%). Other rows floor the value, so 12.7 shows as
        // (12).
        if (info.refUpgrade.tag == TableTag.CHARACTOR_KITCHEN_MOVESPPED)
        {
            float value = GetValue();
            return I2.Loc.LocalizationManager.GetTranslation("Lv") + " " + levelValue + "(+" + value + "%)";
        }
        else
        {
            int value = Mathf.FloorToInt(GetValue());
            return I2.Loc.LocalizationManager.GetTranslation("Lv") + " " + levelValue + "(" + value + ")";
        }
    }
}
