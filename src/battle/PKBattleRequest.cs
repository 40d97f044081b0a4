/*
 * Sends PvP requests over GameSocket. MatchPlayer, GetBattleRecords, Revenge and RepeatMatchPlayer
 * show the waiting overlay first, and PKBattleReception hides it when a reply arrives. Battle and
 * ToBattle send without it.
 */
using battle;
namespace battle
{
	public class PKBattleRequest
	{
		//请求搜寻匹配玩家信息
		public static void MatchPlayer ()
		{
			UIWaiting.Show ();
			GameSocket.SendMessage (ENetModule.PVP, (int)PkBattleCmd.MATCH_PLAYER);
			// PVP_Match_End is posted right after sending, before any reply arrives.
			MessageCenter.PostMessage (EMessage.PVP_Match_End);
		}

		//请求加载记录
		public static void GetBattleRecords ()
		{
			UIWaiting.Show ();
			GameSocket.SendMessage (ENetModule.PVP, (int)PkBattleCmd.GET_BATTLE_RECORDS);
		}
		//请求开始战斗
		public static void Battle (bool isBattle)
		{
			// isBattle is the only field sent, and the reply is read as a plain CommonResult.
			PKBattleNetVo.ToBattleCVo toBattleCVo = new PKBattleNetVo.ToBattleCVo ();
			toBattleCVo.isBattle = isBattle;
			GameSocket.SendMessage (ENetModule.PVP, (int)PkBattleCmd.BATTLE, toBattleCVo);
		}

		public static void ToBattle (int attackGroupId, int atttackId, int targetId)
		{

			// The TO_BATTLE payload reuses the country battle Vo, carrying the attacker group,
			// attacker and target ids.
			CountryBattleNetVo.ToSelectHateCVo toSelectHateCVo = new CountryBattleNetVo.ToSelectHateCVo ();
			toSelectHateCVo.attackGroupId = attackGroupId;
			toSelectHateCVo.atttackId = atttackId;
			toSelectHateCVo.targetId = targetId;
			GameSocket.SendMessage (ENetModule.PVP, (int)PkBattleCmd.TO_BATTLE, toSelectHateCVo);
		}
		//请求复仇
		public static void Revenge (long playId)
		{
			UIWaiting.Show ();
			PKBattleNetVo.RevengeCVo revengeCVo = new PKBattleNetVo.RevengeCVo ();
			revengeCVo.targetPlayerId = playId;
			GameSocket.SendMessage (ENetModule.PVP, (int)PkBattleCmd.TO_REVENGE, revengeCVo);
		}
		//请求重新搜寻玩家
		public static void RepeatMatchPlayer ()
		{
			UIWaiting.Show ();
			GameSocket.SendMessage (ENetModule.PVP, (int)PkBattleCmd.TO_REPEAT_MATCH);
			MessageCenter.PostMessage (EMessage.PVP_Match_End);
		}
	}
}
