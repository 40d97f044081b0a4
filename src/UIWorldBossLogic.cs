/*
 * Wires the world boss panel's buttons to requests and views, and subscribes the panel to boss HP
 * and cooldown messages while it is observed.
 */
using UIFramework;
using UnityEngine;

public class UIWorldBossLogic : UIBaseLogic<UIWorldBossPanel>
{
	#region func implement
	protected override void InitPanel()
	{
		panel.OnFightCd = (g) => 
		{
			// With no cooldown left, the fight is requested at once. Otherwise, if the player has
			// enough diamonds for the clear-cost rule, a confirm dialog offers to clear the
			// cooldown. The reply to that request resets the cooldown and posts
			// WorldBossCDTimeChange back to CDTime.
			if(panel.cdTime <= 0)
			{
				UIWorldBossRequest.RequestBattle();
			}
			else if(UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, WorldRule.world_boss_clear_time_cost, true))
			{
				UIDialog.ShowTwoBtn(Language.text("ui_worldboss_cd_clean",WorldRule.world_boss_clear_time_cost),()=>{
                     UIWorldBossRequest.CleanCD(); 
				},null);
			}
		};

		panel.OnDamageRank = (g)=>
		{
			UIWorldBossRequest.GetDamageRank();
		};

		panel.OnMyArmy = (g) =>
		{
            // The battle type is set on the team manager before the team screen opens.
            PureSingleton<battle.BattleTeamMgr>.instance.battleType = GameType.BattleType.WorldBossBattle;
			MessageCenter.PostMessage(EMessage.Open_View, EPanelID.SetTeam,GameType.BattleType.WorldBossBattle );
			
		};

		panel.OnRewardPreview = (g)=>
		{
            //打开奖励预览
		    MessageCenter.PostMessage(EMessage.Open_View, EPanelID.DamageReward);
		};

		panel.AddObserver=()=>
		{
           MessageCenter.AddMessage<int>(EMessage.WorldBossHpChange, panel.ChangeHp);
		   MessageCenter.AddMessage(EMessage.WorldBossCDTimeChange, panel.CDTime);
		};
		panel.RemoveObserver = () =>
		{
		    MessageCenter.RemoveMessage<int>(EMessage.WorldBossHpChange, panel.ChangeHp);
		    MessageCenter.RemoveMessage(EMessage.WorldBossCDTimeChange, panel.CDTime);
		};
    }
	#endregion
}
