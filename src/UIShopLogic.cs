/*
 * Gives the shop panel two callbacks: AddObserver registers its four message handlers with
 * MessageCenter, and RemoveObserver removes them. The panel decides when each callback runs.
 */
using UIFramework;
using UnityEngine;
using static SettingInfo;

public class UIShopLogic : UIBaseLogic<UIShopPanel>
{

    protected override void InitPanel()
    {
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Shop_Free_Time_Change, panel.TimeChange);
            MessageCenter.AddMessage<bool>(EMessage.BoxShopMarkChange, panel.MarkChange);
            MessageCenter.AddMessage(EMessage.Refresh_Shop_Tap, panel.RefreshShop);
            MessageCenter.AddMessage(EMessage.Buy_Refresh_Shop, panel.BuyRefresh);
        };
        // Each removal repeats the message and handler of an addition above, so every registration
        // can be undone. A handler added here without its matching removal would stay registered
        // after the panel closes.
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Shop_Free_Time_Change, panel.TimeChange);
            MessageCenter.RemoveMessage<bool>(EMessage.BoxShopMarkChange, panel.MarkChange);
            MessageCenter.RemoveMessage(EMessage.Refresh_Shop_Tap, panel.RefreshShop);
            MessageCenter.RemoveMessage(EMessage.Buy_Refresh_Shop, panel.BuyRefresh);
        };
    }
}
