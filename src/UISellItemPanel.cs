/*
 * Lets the player sell one unit or the whole stack of the goods passed to InitData. Both buttons
 * recheck the current bag count before sending. On a shortfall they show a tip and close the panel
 * instead of sending.
 */
using UIFramework;
using UnityEngine;

public class UISellItemPanel:UIBasePanel
{

    GoodsSVo data;

    UILabel sellOneNum;
    UILabel sellOnePrice;
    GameObject SellGroup;
    UILabel sellGroupNum;
    UILabel sellGroupPrice;
    UIGrid grid;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        sellOneNum = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "Grid/SellOne/Label");
        sellOnePrice = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "Grid/SellOne/Jiage/Num");
        SellGroup = GameObjectUtil.FindChildGO(this.transform, "Grid/SellGroup");
        sellGroupNum = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "Grid/SellGroup/Label");
        sellGroupPrice = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "Grid/SellGroup/Jiage/Num");
        grid = GameObjectUtil.FindChildComponent<UIGrid>(this.transform, "Grid");
        // The handlers read data when clicked, so they use whatever InitData set most recently.
        MyEventListener.Get(GameObjectUtil.FindChildGO(this.transform, "Grid/SellOne")).onClick = (go) => 
        {
            if(PureSingleton<UIBagDataMgr>.instance.GetItemNum(data.baseId) < 1)
            {
                UIDialog.Show("ui_sell_num_not_enough");
                MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.SellItem);
                return;
            }
            UIBagRequest.SellItem(data.baseId, 1);
        };
        MyEventListener.Get(SellGroup).onClick = (go) =>
        {
            // Compares against goodsNum from the stack passed in. For example, if GetItemNum
            // reports 4 for a 5-unit stack, the sale is refused.
            if (PureSingleton<UIBagDataMgr>.instance.GetItemNum(data.baseId) < data.goodsNum)
            {
                UIDialog.Show("ui_sell_num_not_enough");
                MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.SellItem);
                return;
            }
            UIBagRequest.SellItem(data.baseId, data.goodsNum);
        };
    }
    public override void InitData(object par)
    {
        data = (GoodsSVo)par;
    }
    protected override void OnShowPanel()
    {
        sellOneNum.text = Language.text("ui_sell_sellNum", 1);
        sellOnePrice.text = data.Cfg.price.ToString();
        // The group option appears only for stacks larger than one. For example, 3 units at price
        // 20 show a group price of 60.
        SellGroup.SetActive(data.goodsNum > 1);
        sellGroupNum.text = Language.text("ui_sell_sellNum", data.goodsNum);
        sellGroupPrice.text = (data.goodsNum * data.Cfg.price).ToString();
        // Re-lays the grid, since SellGroup may just have been hidden.
        grid.Reposition();
    }

    protected override void OnHidePanel()
    {
        // data is cleared on hide, so InitData must run before the next show, because OnShowPanel
        // reads it.
        data = null;
        base.OnHidePanel();
    }
}
