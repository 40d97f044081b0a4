/*
 * Defines the payload shapes for country battle traffic. The pushes are read from server JSON by
 * the reception code, and the request objects are filled by the request code. Each shape is a
 * plain container of public fields with no logic.
 */
using System.Collections.Generic;

namespace battle
{
    public class CountryBattleNetVo 
    {
        public class ToBattleCVo
        {
            public int countryCityId;
        }

        public class ToSelectHateCVo
        {
            public int attackGroupId;
            public int atttackId; //攻击者ID
            public int targetId;// 目标ID
        }
        
        //PUSH_BATTLE_RESULT
        public class PushBattleResult
        {
            public bool isWin;
            /// <summary>
            /// Passed unchanged to the WinOrLost view when the result is shown.
            /// </summary>
            public RewardResultVo resultVo;
        }

        
        public class PushInitSVo
        {
            //结束战斗时间
            public long endPkTime;
            //我方攻击方
            public List<BattleCardVo> ourarmy = new List<BattleCardVo>();
            //敌方防御方
            public List<BattleCardVo> enemy = new List<BattleCardVo>();
        }
    }
}
