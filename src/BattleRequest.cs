/*
 * Static senders for the battle module: each builds a client value object and sends it over
 * GameSocket with its command number, and the replies arrive in BattleReception.
 */
using battle;
using System.Collections.Generic;
using UIFramework;

public class BattleRequest
{
    public static void SetBattleTeam(List<long> team)
    {
        // BattleReception hides this indicator in its BATTLE_CARD branch.
        UIWaiting.Show();
        BattleCardCVo data = new BattleCardCVo();
        data.cardLists = team;
        GameSocket.SendMessage(ENetModule.BATTLE, 2, data, false);
    }

    public static void KillMonster(int groupId, long MonsterId)
    {
        KillMonsterCVo data = new KillMonsterCVo();
        data.groupId = groupId;
        data.monsterOnlyId = MonsterId;
        GameSocket.SendMessage(ENetModule.BATTLE, 1, data, true);
    }

    public static void CardDie(long cardId)
    {
        CardDeadCVo data = new CardDeadCVo();
        data.cardOnlyId = cardId;
        GameSocket.SendMessage(ENetModule.BATTLE, 3, data, true);
    }
}
