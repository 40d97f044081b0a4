/*
 * Wires the top bar's player-settings, team setup and chat buttons. It also adds MessageCenter
 * subscriptions that refresh the currency, level, fight force, name and experience labels.
 * AddObserver and RemoveObserver list the same messages and delegates, so every subscription added
 * here needs a matching removal. Chat_Open opens the chat view and highlights the chat button,
 * while Chat_Hide only resets the button.
 */
using UnityEngine;

public class UIMainTopLogic : UIBaseLogic<UiMainTopPanel>
{

    public UIMainTopLogic()
    {
    }

    protected override void InitPanel()
    {
        panel.OnPlayerSet = (GameObject g) => { MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.ChangePlayerSeting); };
        panel.OnSetTeam = (GameObject g) =>
        {
            // The team manager's battle type is set to DefenseBattle before the setup view opens
            // with the same type.
            PureSingleton<battle.BattleTeamMgr>.instance.battleType = GameType.BattleType.DefenseBattle;
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.SetTeam, GameType.BattleType.DefenseBattle);
        };
        // Only requests the chat list; the button state changes when Chat_Open or Chat_Hide
        // arrives.
        panel.OnChat = (GameObject g) => { UIChatRequest.GetChatList();  };
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Gold_Refresh, panel.RefreshGold);
            MessageCenter.AddMessage(EMessage.Diamonds_Refresh, panel.RefreshDiamonds);
            MessageCenter.AddMessage(EMessage.Honor_Refresh, panel.RefreshHonor);
            MessageCenter.AddMessage(EMessage.Exp_Refresh, panel.RefreshExp);
            MessageCenter.AddMessage(EMessage.Popularity_Refresh, panel.RefreshPopularity);
            MessageCenter.AddMessage(EMessage.BuidingData_Set, panel.SetLevel);
            // Team changes and card changes both recompute fight force.
            MessageCenter.AddMessage(EMessage.Protect_SetTeam, panel.RefreshFighForce);
            MessageCenter.AddMessage(EMessage.Setting_ChangeName, panel.RefreshName);
            // Card_LevelUp_Need carries an int, which OnExpChange subtracts from the shown
            // experience.
            MessageCenter.AddMessage<int>(EMessage.Card_LevelUp_Need, panel.OnExpChange);
            MessageCenter.AddMessage(EMessage.Card_Change, panel.RefreshFighForce);
            MessageCenter.AddMessage(EMessage.Chat_Open, OpenChat);
            MessageCenter.AddMessage(EMessage.Chat_Hide, HideChat);
        };
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Gold_Refresh, panel.RefreshGold);
            MessageCenter.RemoveMessage(EMessage.Diamonds_Refresh, panel.RefreshDiamonds);
            MessageCenter.RemoveMessage(EMessage.Honor_Refresh, panel.RefreshHonor);
            MessageCenter.RemoveMessage(EMessage.Exp_Refresh, panel.RefreshExp);
            MessageCenter.RemoveMessage(EMessage.Popularity_Refresh, panel.RefreshPopularity);
            MessageCenter.RemoveMessage(EMessage.BuidingData_Set, panel.SetLevel);
            MessageCenter.RemoveMessage(EMessage.Protect_SetTeam, panel.RefreshFighForce);
            MessageCenter.RemoveMessage(EMessage.Setting_ChangeName, panel.RefreshName);
            MessageCenter.RemoveMessage<int>(EMessage.Card_LevelUp_Need, panel.OnExpChange);
            MessageCenter.RemoveMessage(EMessage.Card_Change, panel.RefreshFighForce);
            MessageCenter.RemoveMessage(EMessage.Chat_Open, OpenChat);
            MessageCenter.RemoveMessage(EMessage.Chat_Hide, HideChat);
        };
    }

    private void OpenChat() {
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Chat);
        panel.SetChatOpenState(true);
    }

    private void HideChat() {
        panel.SetChatOpenState(false);
    }
}
