/*
 * A rewarded-ad offer window. A CLOSE_AD_REWARD_WINDOW message carrying a ClickReward chooses
 * which offer modules and buttons are visible. Each offer button asks MaxSDK to show a rewarded ad
 * under its own placement string. The reward is granted only when MaxSDK.RewardGranted later
 * reports that placement. Each success path then broadcasts close messages, and the
 * CLOSE_ALL_WINDOW handler closes this window. InitCtrl must run before InitMsg because InitMsg
 * reads the button fields, and ClearMsg undoes every subscription that InitMsg makes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ADRewardWindow : BaseWindowWrapper<ADRewardWindow> {
	private Transform root;

	private Text txtTitle;

  private GameObject doubleGainGO;
  private GameObject autoDriveGO;
  private GameObject minerGO; 

	private Text txtDesc;

	private Button btnClose;

	private Button btnBoost;
	private Button btnHire;
	private Button btnMiner;

	/// <summary>
	/// Every child is found by its path under "Root", so renaming or moving a node in the prefab
	/// makes Find return null and the GetComponent call fail. The action buttons are nested under
	/// the BtnClose node.
	/// </summary>
	protected override void InitCtrl() {
		root = transform.Find("Root");

		txtTitle = root.Find("TxtTxt").GetComponent<Text>();

    doubleGainGO = root.Find("BoostModule").gameObject;
    autoDriveGO = root.Find("HireModule").gameObject;
    minerGO = root.Find("MinerModule").gameObject;

		txtDesc = root.Find("TxtDesc").GetComponent<Text>();

		btnBoost = root.Find("BtnClose/BtnBoost").GetComponent<Button>();
		btnHire = root.Find("BtnClose/BtnHire").GetComponent<Button>();
    btnMiner = root.Find("BtnClose/BtnMiner").GetComponent<Button>();

		btnClose = root.Find("BtnClose/BtnClose").GetComponent<Button>();
	}

  protected override void OnPreOpen() {
    SetEffectCount(5);
  }

	protected override void OnOpen() {
	}

  /// <summary>
  /// The RewardGranted subscription is paired with the removal in ClearMsg. Without that removal, a
  /// cleared window would keep receiving every granted ad.
  /// </summary>
  protected override void InitMsg() {
    AddBtnClickMsg(btnHire.gameObject, OnHireClick);
    AddBtnClickMsg(btnBoost.gameObject, OnBoostClick);
    AddBtnClickMsg(btnMiner.gameObject, OnMinerClick);
    AddBtnClickMsg(btnClose.gameObject, OnCloseClick);

    AddMsgListen((int) WindowMsg.CLOSE_AD_REWARD_WINDOW, SetADReward);
    AddMsgListen((int) WindowMsg.CLOSE_ALL_WINDOW, OnCloseAll);
    MaxSDK.RewardGranted += OnRewardGranted;
  }

  protected override void ClearMsg() {
    RemoveBtnClickMsg(btnHire.gameObject, OnHireClick);
    RemoveBtnClickMsg(btnBoost.gameObject, OnBoostClick);
    RemoveBtnClickMsg(btnMiner.gameObject, OnMinerClick);
    RemoveBtnClickMsg(btnClose.gameObject, OnCloseClick);

    RemoveMsgListen((int) WindowMsg.CLOSE_AD_REWARD_WINDOW, SetADReward);
    RemoveMsgListen((int) WindowMsg.CLOSE_ALL_WINDOW, OnCloseAll);
    MaxSDK.RewardGranted -= OnRewardGranted;
  }

  /// <summary>
  /// Hands a completed rewarded ad to the result of its placement.
  /// </summary>
  private void OnRewardGranted(string placement) {
    // These strings must match the ones passed to ShowRewardedAd in the click handlers: "5" for
    // miner, "3" for boost and "8" for hire. Any other placement is ignored.
    if (placement == "5") SuccessMinerAD();
    else if (placement == "3") SuccessDoubleGainAD();
    else if (placement == "8") SuccessAutoAD();
  }

  private void OnCloseAll(object[] _objs) {
    CloseSelf();
  }

  private void OnMinerClick() {
    // Nothing is granted here. The miner reward arrives only through OnRewardGranted with
    // placement "5".
    MaxSDK.ShowRewardedAd(yyyy.yyyy,"5");
  }

  private void SuccessMinerAD() {
    // 火箭增益代替
    ClickConstant.instance.SetOrderInterval();
    
    ADTool.AddMines();

    // The three success paths send the same three messages. CLOSE_ALL_WINDOW reaches OnCloseAll,
    // which closes this window.
    MessageBus.Send((int) WindowMsg.CLOSE_ALL_WINDOW);
    MessageBus.Send((int) WindowMsg.CLOSE_CHEST_REWARD_WINDOW);
    MessageBus.Send((int) WindowMsg.CLOSE_AD_REWARD_WINDOW);
  }

	private void OnBoostClick() {
    MaxSDK.ShowRewardedAd(yyyy.yyyy,"3");  // 翻倍
	}

  private void SuccessDoubleGainAD() {
    ADTool.AddDoubleGainNum(120);
    MessageBus.Send((int) WindowMsg.CLOSE_ALL_WINDOW);
    MessageBus.Send((int) WindowMsg.CLOSE_CHEST_REWARD_WINDOW);
    MessageBus.Send((int) WindowMsg.CLOSE_AD_REWARD_WINDOW);
  }

  private void OnHireClick() {
    MaxSDK.ShowRewardedAd(yyyy.yyyy,"8");
  }

  private void SuccessAutoAD() {
    ADTool.AddAuto30();
    MessageBus.Send((int) WindowMsg.CLOSE_ALL_WINDOW);
    MessageBus.Send((int) WindowMsg.CLOSE_CHEST_REWARD_WINDOW);
    MessageBus.Send((int) WindowMsg.CLOSE_AD_REWARD_WINDOW);
  }

	private void OnCloseClick() {
    // The analytics event is sent before closing, because CloseSelf may clear this window's
    // listeners.
    AppsFlyerEventManager.instance.AdvertisingEvent(AppsFlyerEventManager.AdvertisingName.Close_AutoCollection.ToString());

		CloseSelf();
	}

  /// <summary>
  /// Fills the window from the message payload. A message that carries no ClickReward, as the sends
  /// of the success paths, leaves the window as it is.
  /// </summary>
  private void SetADReward(object[] _objs) {
    // The `as` cast turns a payload of any other type into null, so that payload is skipped like
    // an empty one.
    ClickReward clickReward = _objs.Length > 0 ? _objs[0] as ClickReward : null;
    if (clickReward == null) return;

    // 已通关
    if (Global.worldId >= RefBase.config.Count - 1) {
		  txtDesc.text = "BOOST GAINS WHEN CONNECTING YOUR NETWORK";
      autoDriveGO.SetActive(false);
      minerGO.SetActive(false);
      btnBoost.gameObject.SetActive(true);
      btnMiner.gameObject.SetActive(false);
      btnHire.gameObject.SetActive(false);
    } else {
      // Each matched type sets all six modules and buttons. An unmatched rewardType changes none
      // of them and keeps the previous visibility and description, although the title below is
      // still updated.
      if (clickReward.rewardType == (int) ClickReward.OpenRewardType.SPIN) {
        autoDriveGO.SetActive(true);
        doubleGainGO.SetActive(true);
        minerGO.SetActive(false);
        btnHire.gameObject.SetActive(true);
        btnBoost.gameObject.SetActive(true);
        btnMiner.gameObject.SetActive(false);
        txtDesc.text = "SPIN BONUS AND BOOST GAINS";
      } else if (clickReward.rewardType == (int) ClickReward.OpenRewardType.MORDER) {
        autoDriveGO.SetActive(true);
        doubleGainGO.SetActive(true);
        minerGO.SetActive(true);
        btnHire.gameObject.SetActive(true);
        btnBoost.gameObject.SetActive(true);
        btnMiner.gameObject.SetActive(true);
        txtDesc.text = "MINERS, SPIN BONUS AND BOOST GAINS";
      } else if (clickReward.rewardType == (int) ClickReward.OpenRewardType.BOOST) {
        doubleGainGO.SetActive(true);
        autoDriveGO.SetActive(false);
        minerGO.SetActive(false);
        btnHire.gameObject.SetActive(false);
        btnBoost.gameObject.SetActive(true);
        btnMiner.gameObject.SetActive(false);
        txtDesc.text = "BOOST GAINS";
      } else if (clickReward.rewardType == (int) ClickReward.OpenRewardType.NONE) {
        doubleGainGO.SetActive(true);
        autoDriveGO.SetActive(false);
        minerGO.SetActive(false);
        btnHire.gameObject.SetActive(false);
        btnBoost.gameObject.SetActive(true);
        btnMiner.gameObject.SetActive(false);
        txtDesc.text = "BOOST GAINS";
      }
    }

    // Every path past the null check reaches this line, including the last-world branch.
    txtTitle.text = "AD " + clickReward.GetRewardStr();
  }

  protected override void OnClose() {
    ADTool.HideBanner();
  }
}
