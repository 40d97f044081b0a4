/*
 * Binds the card detail panel. Decomposing asks for confirmation, then hides the panel and sends
 * the decompose request for the shown card, and renaming opens the shared name-change view in card
 * mode. While the panel observes, card change, temporary level-up, equip reset, name change and
 * lock-level messages refresh the matching parts of it.
 */
using UnityEngine;

public class UICardLogic : UIBaseLogic<UICardPanel>
{
    protected override void InitPanel()
    {
        panel.OnDecompose = (GameObject g) =>
        {
            UIDialog.ShowTwoBtn("ui_card_decompose_tips",()=> 
            {
                // Hide runs before the request is sent, so the panel is already closed when the
                // reply arrives. The DECOMPOSE_CARD reply handler is what opens the reward view.
                Hide();
                UICardRequest.OnDecompose(panel.card.onlyId);
            });
        };

        panel.OnChangeName = (GameObject g) =>
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.ChanegePlayerName, UIChangeNameType.Card);
        };

        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Card_Change, panel.RefreshPanel);
            MessageCenter.AddMessage<int>(EMessage.Card_LevelUp_Temp, panel.infoView.OnLevelUpTemp);
            MessageCenter.AddMessage(EMessage.Card_Equip_Rest,panel.RefreshEquip);
            MessageCenter.AddMessage(EMessage.Card_Name_Change, panel.infoView.RefreshCardInfo);
            MessageCenter.AddMessage(EMessage.Locke_Level_Refresh, panel.SetAllLock);
        };

        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Card_Change, panel.RefreshPanel);
            MessageCenter.RemoveMessage<int>(EMessage.Card_LevelUp_Temp, panel.infoView.OnLevelUpTemp);
            MessageCenter.RemoveMessage(EMessage.Card_Equip_Rest,panel.RefreshEquip);
            MessageCenter.RemoveMessage(EMessage.Card_Name_Change, panel.infoView.RefreshCardInfo);
            MessageCenter.RemoveMessage(EMessage.Locke_Level_Refresh, panel.SetAllLock);
        };
    }
}
