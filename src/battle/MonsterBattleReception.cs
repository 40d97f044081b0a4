/*
 * Handles replies of the monster task battle module and forwards them to UITaskDataMgr and
 * MonsterTaskBattleDataMgr. REQUEST_BATTLE confirms that a task was taken and closes the mission
 * panel. START_ATTACK spawns the enemies and stores the battle report. PUSH_INIT_BATTLE hands the
 * battle setup to the data manager, which spawns the player's cards.
 */
namespace battle
{
    public class MonsterBattleReception : NetBaseReception<MonsterBattleReception>, INetReception
    {
        public void ProcessNetMessage(int mCmd, string json, string clientJson)
        {
            MonsterTaskBattleCmd cmd = (MonsterTaskBattleCmd) mCmd;
            // Every command except the PUSH_INIT_BATTLE push hides the waiting indicator,
            // including command values that no case handles.
            if (cmd != MonsterTaskBattleCmd.PUSH_INIT_BATTLE)
            {
                UIWaiting.Hide();
            }
            switch (cmd)
            {
                case MonsterTaskBattleCmd.REQUEST_BATTLE:
                {
                    CommonResult result = Util.ToObject<CommonResult>(json);
                    if (result.result != EResultCode.success)
                    {
                        NetResultCode.TipResult(result.result);
                        return;
                    }
                    // The task id is parsed from the client JSON as the ToBattleMonsterCVo type
                    // that MonsterBattleRequest.RequestBattle builds, not from the reply.
                    MonsterTaskBattleNetVo.ToBattleMonsterCVo cVo = Util.ToObject<MonsterTaskBattleNetVo.ToBattleMonsterCVo>(clientJson);
                    PureSingleton<UITaskDataMgr>.instance.OnTakeMonsterTask(cVo.taskId);
                    MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.FightMission, new object[0]);
                    MonsterTaskCfg cfg = BaseCfgHelper<MonsterTaskCfgHelper, MonsterTaskCfg>.instance.GetCfg(cVo.taskId);
                    // A missing config is only logged: the task is still marked taken and the
                    // panel closed, but no mission begin is reported to TDGAMission.
                    if (cfg == null)
                    {
                        OutLog.Log(new object[] { "The MonsterTaskCfg Is Null ,ID {0}", cVo.taskId });
                    }
                    else if (cfg.IsBoss)
                    {
                        TDGAMission.OnBegin("打怪Boss任务");
                    }
                    else
                    {
                        TDGAMission.OnBegin("打怪任务");
                    }
                    break;
                }
                case MonsterTaskBattleCmd.START_ATTACK:
                {
                    BattleReportSVo vo5 = Util.ToObject<BattleReportSVo>(json);
                    // CreateMonster reads the enemies stored by an earlier PUSH_INIT_BATTLE, so
                    // that push must come before this reply.
                    PureSingleton<MonsterTaskBattleDataMgr>.instance.CreateMonster();
                    PureSingleton<MonsterTaskBattleDataMgr>.instance.SaveBattleReport(vo5);
                    break;
                }
                case MonsterTaskBattleCmd.PUSH_INIT_BATTLE:
                {
                    PushInitBattleSVo pushinitBattle = Util.ToObject<PushInitBattleSVo>(json);
                    PureSingleton<MonsterTaskBattleDataMgr>.instance.SetMonsterTaskBattle(pushinitBattle);
                    break;
                }
            }
        }
    }
}
