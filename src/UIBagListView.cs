/*
 * Hosts a LoopGrid of UIBagLineItem rows built from the BagLine prefab. The update methods fetch
 * line data from UIBagDataMgr by goods type, equipment slot or crystals, reset the grid and clear
 * the selection on every row. Cell clicks are posted as Bag_Item_OnClick messages.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UIBagListView : UIBagBaseView
{
    BagItemNture nture;
    private LoopGrid<UIBagLineItem, BagLineData> BagGrid;

    public UIBagListView(UIBagPanel mParentPanel, GameObject mGo) : base(mParentPanel, mGo) { }

    protected override void OnBindPanelElements()
    {
        BagGrid = new LoopGrid<UIBagLineItem, BagLineData>(GameObjectUtil.FindChild(go , "Grid"), "UI_Bag/BagLine", go.GetComponent<UIScrollView>());
        // Passing parentPanel lets the cells restore the shared selection and use the food view's
        // counts.
        nture = new BagItemNture((g) =>
        {
            MessageCenter.PostMessage(EMessage.Bag_Item_OnClick, g);
        }, 1, true, false, true, parentPanel, false);
        // The options must be set before any data arrives, because each row passes them on to its
        // five cells when it is bound.
        BagGrid.SetInitArgs(nture);
        BagGrid.SetGridMessage(102, 108, 1);
    }

    public void UpdateList(EUIGoodsType type,bool reposition)
    {
        var data = PureSingleton<UIBagDataMgr>.instance.GetLineData(type);
        BagGrid.ResetData(data, reposition);
        // Clearing the selection after a reset sets every bound cell's selected state to false.
        SetAllNotSelect();
    }

    public void UpdateEquipList(int slot)
    {
        var data = PureSingleton<UIBagDataMgr>.instance.GetEquipLineData(slot);
        BagGrid.ResetData(data, true);
        SetAllNotSelect();
    }

    //水晶
    public void UpdateCrystalList()
    {
        var data = PureSingleton<UIBagDataMgr>.instance.GetCrystalLineData();
        BagGrid.ResetData(data, true);
        SetAllNotSelect();
    }

    public void UpdateList(List<ItemCfg> mGoodsList, int tipsNum = 0)
    {
    }

    public void SetAllNotSelect()
    {
        // itemList may be null before the grid has built any rows.
        if (BagGrid.itemList == null)
            return;

        for (int i = 0; i < BagGrid.itemList.Count; i++)
        {
            BagGrid.itemList[i].ClearSelect();
        }
    }

    public override void Dispose()
    {
        // The base view is disposed before the grid.
        base.Dispose();
        if (BagGrid != null)
            BagGrid.Dispose();
    }
}
