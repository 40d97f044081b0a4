/*
 * Keeps the item use panel in step with the bag list. A click highlights only the clicked item, a
 * selection updates the details view, and while the panel observes, a cultivation success
 * refreshes the whole panel.
 */
using UnityEngine;

public class UICardUseItemLogic : UIBaseLogic<UICardUseItemPanel>
{

    protected override void InitPanel()
    {
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage<UIBagItem>(EMessage.Bag_Item_OnClick, OnItemClick);
            MessageCenter.AddMessage<GoodsSVo>(EMessage.Bag_Item_OnSelect, OnItemSelect);
            MessageCenter.AddMessage(EMessage.Card_Cultivate, panel.RefreshPanel);

        };


        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage<UIBagItem>(EMessage.Bag_Item_OnClick, OnItemClick);
            MessageCenter.RemoveMessage<GoodsSVo>(EMessage.Bag_Item_OnSelect, OnItemSelect);
            MessageCenter.RemoveMessage(EMessage.Card_Cultivate, panel.RefreshPanel);
        };
    }

    private void OnItemSelect(GoodsSVo goodsVo)
    {
        if (goodsVo == null)
        {
            // A null selection clears the details view.
            panel.detailsView.UpdateView(null);
            return;
        }
        if(goodsVo != null)
        {
            panel.detailsView.UpdateView(goodsVo);
        }
    }

    private void OnItemClick(UIBagItem g)
    {
        // Unlike the equip panel, this handler highlights the clicked item even when it holds no
        // goods; g is dereferenced without a null check.
        panel.listView.SetAllNotSelect();
        g.SetSelected(true);
     }
}
