/*
 * Secondary panel that lists the bag's food items and shows a detail view bound to the CardUseFood
 * panel id. Every show rebuilds the list and resets the detail view with no item.
 */
using UnityEngine;
using UIFramework;

public class UICardUseItemPanel : UIBasePanel
{
    internal UIBagListView listView;
    internal UIBagItemDetailView detailsView;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        listView = new UIBagListView(null, GameObjectUtil.FindChildGO(transform, "PropsList/DragPanel"));
        // The detail view is tied to EPanelID.CardUseFood, the panel that previews an item's
        // attribute changes.
        detailsView = new UIBagItemDetailView(GameObjectUtil.FindChildGO(transform, "ItemStoragePanel"), EPanelID.CardUseFood);
    }

    protected override void OnShowPanel()
    {
        RefreshPanel();
    }

    public void RefreshPanel()
    {
        listView.UpdateList(EUIGoodsType.Food, false);
        // Passing null leaves no item selected after each refresh.
        detailsView.UpdateView(null);
    }
}
