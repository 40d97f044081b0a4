/*
 * Client payload for a monster task battle request: the chosen card ids and the task id.
 */
namespace battle
{
    using System.Collections.Generic;

    public class MonsterTaskBattleNetVo
    {
        public class ToBattleMonsterCVo
        {
            public List<long> onBatteList = new List<long>();
            public int taskId;
        }
    }
}
