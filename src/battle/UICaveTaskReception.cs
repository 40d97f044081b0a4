/*
 * Routes cave battle server messages by command id, parsing each JSON payload into its matching
 * reply class. The waiting overlay is hidden for every command except the init push. A battle
 * request with a non-zero result shows a tip and stops. Otherwise the task is registered with
 * UITaskDataMgr, the mission start is recorded and the fight mission view is hidden. Init,
 * card-death and monster-death pushes go to UICaveBattleDatMgr. The result push hides the mission
 * view, opens the win-or-lose view, resets card states, then records completion or failure.
 */
using UnityEngine;

namespace battle
{
    /// <summary>
    /// PVE战斗回调
    /// </summary>
    public class UICaveTaskReception : NetBaseReception<UICaveTaskReception>, INetReception
    {
        /// <summary>
        /// Processes the net message.
        /// </summary>
        /// <param name="mCmd">M cmd.</param>
        /// <param name="json">Json.</param>
        /// <param name="clientJson">Client json.</param>
        public void ProcessNetMessage(int mCmd, string json, string clientJson)
        {
            CaveBattleCmd cmd = (CaveBattleCmd)mCmd;
            // Unrecognised commands also hide the overlay, because only the init push is excluded
            // here.
            if (cmd != CaveBattleCmd.PUSH_INIT_BATTLE)
            {
                UIWaiting.Hide();
            }
            switch (cmd)
            {
                case CaveBattleCmd.REQUEST_BATTLE:
                    var vo = Util.ToObject<CaveBattleNetVo.ToBattleCaveSVo>(json);
                    // Any non-zero result counts as failure; the break skips task registration.
                    if (vo.result != 0)
                    {
                        NetResultCode.TipResult(vo.result);
                        break;
                    }
                        
                    PureSingleton<UITaskDataMgr>.instance.OnTaskCaveTask(vo.taskId);
                	TDGAMission.OnBegin("洞窟任务");

                	MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.FightMission);

                    break;
                case CaveBattleCmd.PUSH_INIT_BATTLE:
                    var initVo = Util.ToObject<CaveBattleNetVo.PushInitCaveBattleSVo>(json);
                    PureSingleton<UICaveBattleDatMgr>.instance.PushInitCaveBattle(initVo);

                    break;
                case CaveBattleCmd.PUSH_BATTLE_RESULT:
                    var resultVo = Util.ToObject<CaveBattleNetVo.PushBattleResult>(json);
                    MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.CaveMission);
                    // The win-or-lose view gets the task id, the win flag and the value 1.
                    MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.WinOrLost, resultVo.taskId, resultVo.isWin, 1);
                    
                    // Card battle states are reset after the views are switched.
                    PureSingleton<UICaveBattleDatMgr>.instance.PushBattleResult();

                    // Outcome is recorded only after the data manager has cleared the battle.
                    if (resultVo.isWin)
                        TDGAMission.OnCompleted("洞窟任务");
                    else
                        TDGAMission.OnFailed("洞窟任务", "战力不足");
                    break;

                case CaveBattleCmd.PUSH_CARD_DEAD:

                    var cardDeadVo = Util.ToObject<CaveBattleNetVo.PushCardDeadSVo>(json);
                    PureSingleton<UICaveBattleDatMgr>.instance.CardDead(cardDeadVo.cardId);
                    break;
                case CaveBattleCmd.PUSH_MONSTER_DEAD:
                    var monsterDeadVo = Util.ToObject<CaveBattleNetVo.PushMonsterDeadSVo>(json);
                    PureSingleton<UICaveBattleDatMgr>.instance.MonsterDead(monsterDeadVo.monsterId);
                    break;
            }
        }
    }
}
