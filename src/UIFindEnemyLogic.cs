/*
 * Connects the find-enemy panel to the PvP matching messages. Match start, success, end and
 * find-again each go to a panel method, and a bool red-point message toggles the log button's
 * mark. The remove hook unsubscribes exactly the handlers the add hook registers, so the two lists
 * have to change together.
 */
using UIFramework;

public class UIFindEnemyLogic : UIBaseLogic<UIFindEnemyPanel>
{
    public UIFindEnemyLogic()
    {
    }

    protected override void InitPanel()
    {
        panel.AddObserver = delegate
        {
            MessageCenter.AddMessage(EMessage.PVP_OnMatchPlayer_Start, panel.OnMatchStart);
            MessageCenter.AddMessage(EMessage.PVP_OnMatchPlayer_Success, panel.OnMatchSuccess);
            MessageCenter.AddMessage<bool>(EMessage.Redpoint_Pk_Logic_Check, panel.CheckLogicMark);
            MessageCenter.AddMessage(EMessage.PVP_Match_End, panel.FindEnemyEnd);
            MessageCenter.AddMessage(EMessage.PvP_Find_Again, panel.FindEnemyAgain);
        };

        panel.RemoveObserver = delegate
        {
            MessageCenter.RemoveMessage(EMessage.PVP_OnMatchPlayer_Start, panel.OnMatchStart);
            MessageCenter.RemoveMessage(EMessage.PVP_OnMatchPlayer_Success, panel.OnMatchSuccess);
            MessageCenter.RemoveMessage<bool>(EMessage.Redpoint_Pk_Logic_Check, panel.CheckLogicMark);
            MessageCenter.RemoveMessage(EMessage.PVP_Match_End, panel.FindEnemyEnd);
            MessageCenter.RemoveMessage(EMessage.PvP_Find_Again, panel.FindEnemyAgain);
        };
    }
}
