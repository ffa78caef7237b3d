/*
 * Drives one ad-removal offer panel. go must be assigned before SetData, which finds the cost,
 * description and buy controls under go, stores the IAPData and fills the texts. Refresh shows the
 * price and description until the player owns the product, then a thank-you text. OnClick starts a
 * purchase only while the matching product is unowned.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoAdsView
{
    public GameObject go;

    private Text txtCost;

    private Text txtDes;

    private Button btnBuy;

    public IAPData iapData;

    public void SetData(IAPData data)
    {
        // The controls are the offer node's children; SetData runs once, when the window is made.
        txtCost = go.transform.Find("txtCost").GetComponent<Text>();
        txtDes = go.transform.Find("txtDes").GetComponent<Text>();
        btnBuy = go.transform.Find("btnBuy").GetComponent<Button>();
        btnBuy.onClick.AddListener(OnClick);
        iapData = data;
        Refresh();
    }

    public void Refresh()
    {
        // This guard lets Refresh run before SetData has found the controls or received data.
        if (iapData == null || txtCost == null || txtDes == null)
            return;

        // IsBuy returning 0 counts as not purchased; any other value shows the subscribed text.
        if (LocalGameDataMgr.Instance.playerData.IsBuy(iapData.id) == 0)
        {
            // A price of 2.99 is shown as "2.99$".
            txtCost.text = iapData.price + "$";
            txtDes.text = iapData.desc;
        }
        else
        {
            txtCost.text = "";
            txtDes.text = "You have successfully subscribed this service, thank you very much for your support!";
        }
    }

    private void OnClick()
    {
        // The owned check uses the fixed id for each type, not iapData.id. Item types other than
        // AD and AD_PLUS do nothing.
        switch (iapData.itemType)
        {
            case GameTypeEnum.IAPtype.AD:
                if (LocalGameDataMgr.Instance.playerData.IsBuy(IAPData.noAdId) == 0)
                    IAPManager.Instance.BuyProductID(iapData.id);
                break;
            case GameTypeEnum.IAPtype.AD_PLUS:
                if (LocalGameDataMgr.Instance.playerData.IsBuy(IAPData.noAdPlusId) == 0)
                    IAPManager.Instance.BuyProductID(iapData.id);
                break;
        }
    }
}
