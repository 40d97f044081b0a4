/*
 * Holds world boss state between the network reception and the panels. Reception handlers write
 * the boss info and damage ranking here, and each write posts a message that panels listen for or
 * that opens a panel. GetBossInfo must run before the pushes that edit WorldBossInfo's fields,
 * since PushBossHp is the only one that checks for a missing info object.
 */
using UIFramework;
using UnityEngine;

public class UIWorldBossDataMgr : PureSingleton<UIWorldBossDataMgr>,IDispose
{
		 internal UIWorldBossNetVo.GetBossInfoSVo WorldBossInfo;

		 internal UIWorldBossNetVo.GetDamageRankSVo DamageRankVo;

		 internal void PushBossOpen(UIWorldBossNetVo.PushBossOpenSVo vo)
		 {
			 WorldBossInfo.leaveTime = vo.leaveTime;
			 WorldBossInfo.bossHP = vo.bossHP;
		     MessageCenter.PostMessage(EMessage.WorldBossOpen);
		 }

		 internal void PushBossClose(UIWorldBossNetVo.PushBossCloseSVo vo)
		 {
			 WorldBossInfo.leaveTime = vo.bossLeaveTime;
			 WorldBossInfo.bossHP = 0;
             MessageCenter.PostMessage(EMessage.WorldBossClose);
		 }

		internal void GetBossInfo(UIWorldBossNetVo.GetBossInfoSVo vo)
		{
			WorldBossInfo = vo;
			// During the start-up request batch the info is only stored. After that, each reply
			// also opens the world boss panel.
			if(GameInitRequest.isInitRequest == false) MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.WorldBoss);
		}


	    internal void PushBossHp(UIWorldBossNetVo.PushBossHpSVo vo)
	    {
            if (WorldBossInfo == null)
                return;
	        WorldBossInfo.bossHP = vo.bossHp;
       		MessageCenter.PostMessage(EMessage.WorldBossHpChange,vo.bossHp);
	    }

		internal void GetDamageRank(UIWorldBossNetVo.GetDamageRankSVo vo)
		{
			// A null reply is ignored, which keeps the previous ranking and opens nothing.
			if(vo == null) return;
			DamageRankVo = vo;
			MessageCenter.PostMessage(EMessage.Open_View, EPanelID.DamageRank);
		}

		internal void BattleBossEnd(UIWorldBossNetVo.BossBattleEndSVo vo)
		{
			WorldBossInfo.nextBattleBossTime = vo.nextBattleTime;
			MessageCenter.PostMessage(EMessage.WorldBossCDTimeChange);
		}
		public void Dispose()
		{
		}

	    internal UIWorldBossNetVo.PushInitBattleSVo initData;
        internal void SaveInitBattle(UIWorldBossNetVo.PushInitBattleSVo pushInitBattle)
	    {
	        initData = pushInitBattle;

	    }
}
