/*
 * Routes world boss server messages by command. Each JSON body is turned into its reply type;
 * failures are shown through NetResultCode and go no further. Successes are passed to the data
 * manager or posted as messages, and the ranking and boss-info replies end up opening panels
 * through the data manager.
 */
using UnityEngine;
using UIFramework;

public class UIWorldBossReception:NetBaseReception<UIWorldBossReception>,INetReception
{
	
	public void ProcessNetMessage(int mCmd, string json, string clientJson)
	{
		// The request methods show the waiting overlay. It is hidden on every reply except the HP
		// poll, which never shows it, and is not hidden during the start-up request batch.
		if(GameInitRequest.isInitRequest == false && (WorldBossCmd)mCmd != WorldBossCmd.REQUEST_BOSS_HP) UIWaiting.Hide();
		switch ((WorldBossCmd)mCmd)
		{
			case WorldBossCmd.GET_DAMAGE_RANK:
				UIWorldBossNetVo.GetDamageRankSVo damageRankvo = Util.ToObject<UIWorldBossNetVo.GetDamageRankSVo>(json);
				// A nonzero result shows the error tip and returns before any state is changed.
				if(damageRankvo.result != 0) {
                    NetResultCode.TipResult(damageRankvo.result);
					return;
				}
				PureSingleton<UIWorldBossDataMgr>.instance.GetDamageRank(damageRankvo);
				break;
			case WorldBossCmd.GET_BOSS_INFO:
			   UIWorldBossNetVo.GetBossInfoSVo GetBossInfo = Util.ToObject<UIWorldBossNetVo.GetBossInfoSVo>(json);
				if(GetBossInfo.result != 0) {
                    NetResultCode.TipResult(GetBossInfo.result);
					return;
				}
				PureSingleton<UIWorldBossDataMgr>.instance.GetBossInfo(GetBossInfo);
				// During start-up, this reply also reports back through GameInitRequest.Reception.
				if (GameInitRequest.isInitRequest)
				{
					GameInitRequest.Reception();
				}
				break;
			case WorldBossCmd.CLEAR_CD:
				CommonResult cleartvo = Util.ToObject<CommonResult>(json);
				if(cleartvo.result != 0) {
                    NetResultCode.TipResult(cleartvo.result);
					return;
				}
				PureSingleton<UIWorldBossDataMgr>.instance.WorldBossInfo.nextBattleBossTime=0;
				MessageCenter.PostMessage(EMessage.WorldBossCDTimeChange);
				TDGAUtil.OnRecordTalkingData(WorldRule.world_boss_clear_time_cost, "消除世界Boss的CD");
				break;
			case WorldBossCmd.REQUEST_BOSS_HP:
				// HP replies have no result check and go straight to the data manager, which drops
				// them until boss info exists.
				UIWorldBossNetVo.PushBossHpSVo hpSVo = Util.ToObject<UIWorldBossNetVo.PushBossHpSVo>(json);
				PureSingleton<UIWorldBossDataMgr>.instance.PushBossHp(hpSVo);
				break;
			case WorldBossCmd.REQUEST_BATTLE:
				CommonResult battlevo = Util.ToObject<CommonResult>(json);
				if(battlevo.result != 0) {
                    NetResultCode.TipResult(battlevo.result);
					return;
				}
				break;
			case WorldBossCmd.PUSH_BATTLE_END_BOSS:
				UIWorldBossNetVo.BossBattleEndSVo vo = Util.ToObject<UIWorldBossNetVo.BossBattleEndSVo>(json);

				// The result panel opens after a 2000 timer delay, while the cooldown update below
				// runs immediately.
				TimerBaseManager<TimerManager>.instance.DoOnce(2000, ()=>{
					MessageCenter.PostMessage(EMessage.Open_View,EPanelID.WinOrLost,vo);
				});
				PureSingleton<UIWorldBossDataMgr>.instance.BattleBossEnd(vo);
				break;
			case WorldBossCmd.PUSH_BOSS_CALLED:
				UIWorldBossNetVo.PushBossOpenSVo open = Util.ToObject<UIWorldBossNetVo.PushBossOpenSVo>(json);
				PureSingleton<UIWorldBossDataMgr>.instance.PushBossOpen(open);
				break;
			case WorldBossCmd.PUSH_BOSS_CLOSE:

				UIWorldBossNetVo.PushBossCloseSVo close = Util.ToObject<UIWorldBossNetVo.PushBossCloseSVo>(json);
				PureSingleton<UIWorldBossDataMgr>.instance.PushBossClose(close);
				break;
			case WorldBossCmd.PUSH_INIT_BATTLE:
     
				UIWorldBossNetVo.PushInitBattleSVo vo3 = Util.ToObject<UIWorldBossNetVo.PushInitBattleSVo>(json);
				// Switches to the boss city before the battle setup is stored.
				PureSingleton<UIMainCityUtil>.instance.EnterBossCity();
				PureSingleton<UIWorldBossDataMgr>.instance.SaveInitBattle(vo3);
				TDGAUtil.OnWorldBoss();
				break;		
			case WorldBossCmd.PUSH_BATTLE:
                battle.BattleReportVo vo2 = Util.ToObject<battle.BattleReportVo>(json);
				MessageCenter.PostMessage(EMessage.WorldBoss_PlayReport,vo2);
				break;
		}
	}
}
