/*
 * Fills the card panel's delegates. The view button opens the full card panel for the shown card.
 * The observer pair adds and removes the same RefreshView and CheckPosition handlers on the same
 * two messages, which keeps subscriptions balanced.
 */
using UnityEngine;
public class UISelectCardLogic : UIBaseLogic<UISelectCardPanel> {
	protected override void InitPanel ()
	{
		panel.OnTakeLook = (go)=>{
			MessageCenter.PostMessage(EMessage.Open_View,UIFramework.EPanelID.Card,new object[]{panel.card});
		};
		panel.AddObserver = ()=>{
			MessageCenter.AddMessage(EMessage.Card_Change,panel.RefreshView);
			MessageCenter.AddMessage(EMessage.Change_Reward_Position,panel.CheckPosition);
		};
		panel.RemoveObserver = ()=>{
			MessageCenter.RemoveMessage(EMessage.Card_Change,panel.RefreshView);
			MessageCenter.RemoveMessage(EMessage.Change_Reward_Position,panel.CheckPosition);
		};
	}

}
