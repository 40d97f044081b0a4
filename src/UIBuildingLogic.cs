/*
 * Wires the building panel. The upgrade button either offers to finish the running upgrade at once
 * for diamonds or opens the level-up tips panel. The observer hooks subscribe and unsubscribe the
 * panel's refresh handlers in matching pairs.
 */
using UIFramework;
using UnityEngine;

public class UIBuildingLogic : UIBaseLogic<UIBuildingPanel>
{
    
    protected override void InitPanel()
    {
        panel.UpGrade = go =>
        {
            // times is treated as milliseconds. The diamond cost is the seconds divided by
            // Immediately_upgrade_cd_cost, rounded up. For example, 90000 ms at a rate of 60 gives
            // 1.5, so 2 diamonds. When times is not positive or diamonds are short, the tips panel
            // opens instead.
            if(panel.times > 0 && UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, Mathf.CeilToInt(panel.times / 1000f / WorldRule.Immediately_upgrade_cd_cost), true))
            {
                UIDialog.ShowTwoBtn(Language.text("ui_building_now", Mathf.CeilToInt(panel.times / 1000f / WorldRule.Immediately_upgrade_cd_cost)), () => UIBuildingRequest.UpgradeNow(panel.type), null);
                // The cost is stored before the dialog is answered, so the UPGRADE_NOW reply
                // handler can record it.
                PureSingleton<UIBuildingDatMgr>.instance.costDiamonds = Mathf.CeilToInt(panel.times / 1000f / WorldRule.Immediately_upgrade_cd_cost);
            }
            else
            {
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.BuildLevelTips, panel.type);
            }
            
        };
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Building_Refresh, panel.RefreshPanel);
            MessageCenter.AddMessage(EMessage.Building_TimeChange, panel.OnTimeChange);
            MessageCenter.AddMessage(EMessage.Building_Jindu_Change, panel.ChangeNum);
            MessageCenter.AddMessage(EMessage.Card_Rest, panel.UpdataRole);
            MessageCenter.AddMessage<int>(EMessage.Card_Rest_Push, panel.UpdataRole);
        };
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Building_Refresh, panel.RefreshPanel);
            MessageCenter.RemoveMessage(EMessage.Building_TimeChange, panel.OnTimeChange);
            MessageCenter.RemoveMessage(EMessage.Building_Jindu_Change, panel.ChangeNum);
            MessageCenter.RemoveMessage(EMessage.Card_Rest, panel.UpdataRole);
            MessageCenter.RemoveMessage<int>(EMessage.Card_Rest_Push, panel.UpdataRole);
        };
    }
}
