/*
 * Static senders for world boss commands. All send no request body except Atack, and the replies
 * come back through UIWorldBossReception.
 */
using battle;
using UnityEngine;

public class UIWorldBossRequest
{
    public static void GetDamageRank()
	{
		// Shows the waiting overlay, which the reception hides when the reply arrives.
		UIWaiting.Show();
		GameSocket.SendMessage(ENetModule.WORLDBOSS,  (int)WorldBossCmd.GET_DAMAGE_RANK, null);
	}

	public static void GetBossnfo()
	{
		UIWaiting.Show();
		GameSocket.SendMessage(ENetModule.WORLDBOSS,  (int)WorldBossCmd.GET_BOSS_INFO, null);
	}

	public static void RequestBattle()
	{
		UIWaiting.Show();
		GameSocket.SendMessage(ENetModule.WORLDBOSS, (int)WorldBossCmd.REQUEST_BATTLE, null);
	}

	public static void CleanCD()
	{
		UIWaiting.Show();
		GameSocket.SendMessage(ENetModule.WORLDBOSS, (int)WorldBossCmd.CLEAR_CD, null);
	}

	public static void RequesrBossHP()
	{
		// Called repeatedly by the health bar's timer, so it shows no waiting overlay.
		GameSocket.SendMessage(ENetModule.WORLDBOSS, (int)WorldBossCmd.REQUEST_BOSS_HP, null,false);
	}

	public static void Atack(int group, int id, int target)
	{
		// The attack body reuses the country battle select message shape, and no waiting overlay
		// is shown.
		CountryBattleNetVo.ToSelectHateCVo vo = new CountryBattleNetVo.ToSelectHateCVo();
		vo.attackGroupId = group;
		vo.atttackId = id;
		vo.targetId = target;
		GameSocket.SendMessage(ENetModule.WORLDBOSS, (int)WorldBossCmd.TO_BATTLE, vo);
	
	}
}
