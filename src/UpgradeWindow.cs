using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The upgrade list: one UpgradeItemView per slot of the current world, the slots loaded when it
/// opens. An item is created the first time it is shown, refreshed on every show and after every
/// upgrade, and recycled on close.
/// </summary>
public class UpgradeWindow : BaseWindowWrapper<UpgradeWindow>
{
    private Transform list;

    private List<UpgradeInfo> infos;

    private readonly List<UpgradeItemView> items = new List<UpgradeItemView>();

    protected override void InitCtrl()
    {
        list = transform.Find("Content/List");
        AddBtnClickMsg(transform.Find("Content/BtnClose").gameObject, CloseSelf);
    }

    protected override void InitMsg()
    {
        GlobalEventSystem.AddEvent("UpgradeSuccess", Show, false);
    }

    protected override void ClearMsg()
    {
        GlobalEventSystem.RemoveEvent("UpgradeSuccess", Show);
    }

    protected override void OnOpen()
    {
        infos = UpgradeInfo.CreateAll();
        Show(null);
    }

    protected override void OnClose()
    {
        Recycle();
    }

    private void Show(object[] _objs)
    {
        Recycle();
        for (int i = 0; i < infos.Count; i++)
        {
            if (i == items.Count)
            {
                GameObject go = Instantiate(Resources.Load<GameObject>("Windows/UpgradeItem"), list);
                go.name = "Item" + i;
                items.Add(new UpgradeItemView(go));
            }
            items[i].SetData(infos[i]);
            items[i].Refresh();
        }
    }

    private void Recycle()
    {
        foreach (UpgradeItemView item in items)
            item.Recycle();
    }
}
