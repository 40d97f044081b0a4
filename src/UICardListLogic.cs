/*
 * Connects the card list panel to the rest of the UI. Closing posts a Hide_View message for the
 * list instead of hiding it directly, and the add button starts the buy-count flow. While the
 * panel observes, list refresh and card click messages are routed to it.
 */
using UnityEngine;

public class UICardListLogic : UIBaseLogic<UICardListPanel>
{
    protected override void InitPanel()
    {
        panel.OnClose = (GameObject g) =>
        {
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.CardList);
        };

        panel.OnAdd = (GameObject g) =>
        {
            UICardUtil.BuyCount();
        };

        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Card_List_Refresh, panel.OnRefresh);
            MessageCenter.AddMessage<UICardItem>(EMessage.Card_Item_OnClick, panel.OnItemClick);
        };

        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Card_List_Refresh, panel.OnRefresh);
            MessageCenter.RemoveMessage<UICardItem>(EMessage.Card_Item_OnClick, panel.OnItemClick);

        };
    }
}
