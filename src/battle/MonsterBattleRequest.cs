/*
 * Sends the two client steps of a monster task battle: choosing cards for a task, then starting
 * the attack once MonsterTaskBattleDataMgr sees that all cards have arrived.
 */
namespace battle
{
    using System.Collections.Generic;

    public class MonsterBattleRequest
    {
        public static void RequestBattle(List<long> battleCard, int taskID)
        {
            UIWaiting.Show();
            MonsterTaskBattleNetVo.ToBattleMonsterCVo cVo = new MonsterTaskBattleNetVo.ToBattleMonsterCVo();
            cVo.onBatteList = battleCard;
            cVo.taskId = taskID;
            GameSocket.SendMessage(ENetModule.MONSTERTASKBATTLE, 1, cVo, true);
        }

        public static void StartAttack()
        {
            UIWaiting.Show();
            GameSocket.SendMessage(ENetModule.MONSTERTASKBATTLE, 2, null, false);
        }
    }
}
