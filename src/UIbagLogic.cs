/// <summary>
/// Ui bag logic.
/// </summary>
public class UIbagLogic : UIBaseLogic<UIBagPanel>
{
    protected override void InitPanel()
    {
        // The add button triggers the bag capacity purchase; close asks the view system to hide
        // the bag.
        panel.OnAdd = (go) =>
            {
                UIBagUtil.BuyCount();
            };
        panel.OnClose = (go) =>
            {
                MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.Bag);
            };
        // AddObserver and RemoveObserver must list the same messages and handlers, so each
        // subscription made on show is undone on hide.
        panel.AddObserver = () =>
            {
                MessageCenter.AddMessage(EMessage.Bag_List_Refresh, panel.RefreshData);
                MessageCenter.AddMessage(EMessage.Bag_Count_Refresh, panel.RefreshData);
                MessageCenter.AddMessage(EMessage.Bag_CompoundFinished, panel.foodView.OnCompoundFinished);
                MessageCenter.AddMessage<UIBagItem>(EMessage.Bag_Item_OnClick, OnItemClick);
                // The generic type argument decides which OnItemSelect overload is bound to each
                // message.
                MessageCenter.AddMessage<GoodsSVo>(EMessage.Bag_Item_OnSelect, OnItemSelect);
                MessageCenter.AddMessage<ItemCfg>(EMessage.Bag_Item_Cfg_OnSelect, OnItemSelect);
            };
        panel.RemoveObserver = () =>
            {
                MessageCenter.RemoveMessage(EMessage.Bag_List_Refresh, panel.RefreshData);
                MessageCenter.RemoveMessage(EMessage.Bag_Count_Refresh, panel.RefreshData);
                MessageCenter.RemoveMessage(EMessage.Bag_CompoundFinished, panel.foodView.OnCompoundFinished);
                MessageCenter.RemoveMessage<UIBagItem>(EMessage.Bag_Item_OnClick, OnItemClick);
                MessageCenter.RemoveMessage<GoodsSVo>(EMessage.Bag_Item_OnSelect, OnItemSelect);
                MessageCenter.RemoveMessage<ItemCfg>(EMessage.Bag_Item_Cfg_OnSelect, OnItemSelect);
            };
    }

    private void OnItemSelect(ItemCfg item)
    {
        // Selection of a config only matters in the Crystal view; null calls the parameterless
        // UpdateView overload.
        if (panel.CurrentViewType == EUIGoodsType.Crystal)
        {
            if (item == null)
            {
                panel.crystalView.UpdateView();
            }else
            {
                panel.crystalView.UpdateView(item);
            }
        }
    }

    private void OnItemSelect(GoodsSVo goodsVo)
    {
        // Only the All view reacts; a null item is passed on to the detail view as well.
        if (panel.CurrentViewType == EUIGoodsType.All)
        {
            if (goodsVo == null)
            {
                panel.detailView.UpdateView(null);
            }
            else
            {
                panel.detailView.UpdateView(goodsVo);
            }
        }
    }

    private void OnItemClick(UIBagItem g)
    {
        // Clicks on slots with neither goods nor config are ignored.
        if (g.goodsVo==null && g.itemCfg==null)
            return;
       
        if (panel.CurrentViewType == EUIGoodsType.All || panel.CurrentViewType == EUIGoodsType.Crystal)
        {
            // All and Crystal views allow a single selection: every item is cleared, then the
            // clicked one is selected.
            panel.listView.SetAllNotSelect();
            g.SetSelected(true);
        }else if (panel.CurrentViewType == EUIGoodsType.Food && g.goodsVo!=null)
        {
            // In the Food view an item is added only while fewer are selected than the stack
            // holds, e.g. with goodsNum 3 and three already selected the click is ignored.
            if (panel.foodView.GetSelectNum(g) < g.goodsVo.goodsNum)
                panel.foodView.SetItem(g);
        }
    }
}
