/*
 * Controls the first top-up panel. The reward button claims the reward once the player has made
 * the first top-up, and otherwise opens the shop on its recharge page. While the panel observes,
 * Change_FirstTopup sends a fresh status query to the server and ShowCard_FirstTopup shows the
 * panel's card.
 */
using UnityEngine;

/// <summary>
/// UIFirstTopupPanel控制器
/// </summary>
public class UIFirstTopupLogic : UIBaseLogic<UIFirstTopupPanel>
{
    protected override void InitPanel()
    {
        panel.OnGetReward = delegate(GameObject go)
        {
            // Only Already_FirstChange claims. Already_Get, like Not_FirstChange, falls through to
            // the shop.
            if (PureSingleton<UIFirstTopupDataMgr>.instance.state == UIFirstTopupNetVo.FirstChangeState.Already_FirstChange)
            {
                UIFirstTopupRequest.GetFfirstChargeRewad();
            }
            else
            {
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Shop, UIShopNetVo.EUIShopType.Rechage);
            }
           
        };
        panel.AddObserver = delegate()
        {
            MessageCenter.AddMessage(EMessage.Change_FirstTopup, UIFirstTopupRequest.FirstChargeStatusSVo);
            MessageCenter.AddMessage(EMessage.ShowCard_FirstTopup, panel.ShowCard);
        };
        panel.RemoveObserver = delegate()
        {
            MessageCenter.RemoveMessage(EMessage.Change_FirstTopup, UIFirstTopupRequest.FirstChargeStatusSVo);
            MessageCenter.RemoveMessage(EMessage.ShowCard_FirstTopup, panel.ShowCard);
        };
    }
}
