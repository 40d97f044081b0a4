/*
 * Wires the team setup panel. Save is gated on gold only when the panel marks the battle as
 * costing; it hides the panel and then tells BattleTeamMgr to save the temporary team. The rule
 * button opens the hire rules view. TempTeam_Set and card click messages are routed to the panel
 * while it observes.
 */
using UIFramework;
using static GameType;


public class UISetTeamLogic : UIBaseLogic<UISetTeamPanel>
{
    protected override void InitPanel()
    {
        panel.OnSave = (UnityEngine.GameObject g) =>
        {

            if (panel.isCost)
            {
                // The check uses costNum multiplied by team size, as the label shows.
                if (UIBagUtil.CheckMoneyEnough(MoneyType.Gold, panel.costNum * battle.BattleTeamMgr.instance.CurrentTeamTemp.Count, true))
                {
                    // Hides before saving, and only once the gold check passes; failing the check
                    // keeps the panel open.
                    Hide();
                    battle.BattleTeamMgr.instance.OnSave();
                }
            }
            else
            {
                // Free battles skip any money check.
                Hide();
                battle.BattleTeamMgr.instance.OnSave();
            }
        };

        panel.OnRule = (UnityEngine.GameObject g) =>
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.HireCorpsRule);
        };

        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.TempTeam_Set, panel.RefreshTeamMessage);
            MessageCenter.AddMessage<UICardItem>(EMessage.Card_Item_OnClick, panel.OnMyCardItemClick);
        };

        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.TempTeam_Set, panel.RefreshTeamMessage);
            MessageCenter.RemoveMessage<UICardItem>(EMessage.Card_Item_OnClick, panel.OnMyCardItemClick);
        };
    }
}
