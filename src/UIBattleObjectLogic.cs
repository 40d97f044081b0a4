/*
 * Binds the battle object panel to actor messages: HP change, actor add, remove and hide, and card
 * speech, each routed to the matching panel method while observed. DestroyObserver removes the
 * same five handlers that AddObserver registers.
 */
using UIFramework;
using battle;

public class UIBattleObjectLogic : UIBaseLogic<UIBattleObjectPanel>{
	protected override void InitPanel ()
	{
		panel.AddObserver =delegate {
			MessageCenter.AddMessage<HBattleActor>( EMessage.Battle_Change_Hp,panel.UpdateHp);
			MessageCenter.AddMessage<HBattleActor>( EMessage.Battle_Add_Actor,panel.CreateUiActor);
			MessageCenter.AddMessage<HBattleActor>( EMessage.Battle_Remove_Actor,panel.DestroyUiActor);
			MessageCenter.AddMessage<HBattleActor>( EMessage.Battle_Hide_Actor,panel.HideUiActor);
            // Card speech carries three arguments: the actor, its speech config and the text
            // format arguments.
            MessageCenter.AddMessage<HBattleActor, CardSpeakCfg, object[]>(EMessage.Battle_Card_Speak, panel.SetSpeak);

		};
		panel.DestroyObserver =delegate {
			MessageCenter.RemoveMessage<HBattleActor>( EMessage.Battle_Change_Hp,panel.UpdateHp);
			MessageCenter.RemoveMessage<HBattleActor>( EMessage.Battle_Add_Actor,panel.CreateUiActor);
			MessageCenter.RemoveMessage<HBattleActor>( EMessage.Battle_Remove_Actor,panel.DestroyUiActor);
			MessageCenter.RemoveMessage<HBattleActor>( EMessage.Battle_Hide_Actor,panel.HideUiActor);
            MessageCenter.RemoveMessage<HBattleActor, CardSpeakCfg, object[]>(EMessage.Battle_Card_Speak, panel.SetSpeak);

		};
		}
}
