/*
 * Numeric command codes for PK battles: request codes run from 1 to 6, and push codes start at
 * 10001.
 */
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip;

namespace battle {
    public enum PkBattleCmd {
        MATCH_PLAYER = 1, //匹配对手
        GET_BATTLE_RECORDS = 2, //获取最近对战记录列表
        BATTLE = 3, //开始战斗
        TO_BATTLE = 4, //向某玩家发起单练战斗
        TO_REVENGE = 5, //报仇
        TO_REPEAT_MATCH = 6, //重新匹配

        PUSH_BATTLE = 10001, //推送战斗过程，for观战。
        PUSH_BATTLE_RESULT = 10002, //推送战斗结果
        /// <summary>
        /// Takes 10003 implicitly, and PUSH_ADD_RECORD gets 10004, so adding members above these
        /// shifts both values.
        /// </summary>
        PUSH_INIT_BATTLE,
        PUSH_ADD_RECORD,
    }
}
