/*
 * Handles task-module server replies by command id. Each case parses the reply JSON into its own
 * type and passes it to the UITaskDataMgr singleton. During initialization, the daily, monster and
 * cave list replies also report back through GameInitRequest.Reception. Reward replies check the
 * result code and show a tip on failure. The monster and cave battle result pushes also report
 * completion or failure to TDGAMission.
 */
using UnityEngine;
using LitJson;


public class UITaskReception : NetBaseReception<UITaskReception>, INetReception
{

    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // A command id that matches no case is ignored.
        TaskCmd mcmd = (TaskCmd)mCmd;
        // The waiting indicator stays up during the initialization sequence and for command ids of
        // 10000 or more. For example, 9999 hides it and 10000 does not.
        if (!GameInitRequest.isInitRequest && mCmd < 10000)//心跳不要关闭菊花
        {
            UIWaiting.Hide();
        }
        switch (mcmd)
        {
            case TaskCmd.GET_TASK_LIST:
                UITaskNetVo.GetTaskListSVo tdmsg = Util.ToObject<UITaskNetVo.GetTaskListSVo>(json);
                PureSingleton<UITaskDataMgr>.instance.SetTaskData(tdmsg);        
                // In each init request, the three task list replies report back so GameInitRequest
                // can move on.
                if (GameInitRequest.isInitRequest)
                {
                    GameInitRequest.Reception();
                }
                break;
            case TaskCmd.GET_TASK_REWARD:
                UITaskNetVo.GetTaskRewardSVo getTaskRewardSVo = Util.ToObject<UITaskNetVo.GetTaskRewardSVo>(json);
                // On failure only a tip is shown and the task data is left unchanged.
                if (getTaskRewardSVo.result != EResultCode.success)
                {
                    NetResultCode.TipResult(getTaskRewardSVo.result);
                }
                else
                {
                    PureSingleton<UITaskDataMgr>.instance.FinishedDailyTask(getTaskRewardSVo.taskId);
                }
                break;
            
            case TaskCmd.GET_MONSTER_TASK:
                UITaskNetVo.GetMonsterTaskListSVo monTaskSVo = Util.ToObject<UITaskNetVo.GetMonsterTaskListSVo>(json);
                PureSingleton<UITaskDataMgr>.instance.SetMonsterTask(monTaskSVo);
                if (GameInitRequest.isInitRequest)
                {
                    GameInitRequest.Reception();
                }
                break;

            case TaskCmd.PUSH_MONSTER_TASK_RESULT:
                UITaskNetVo.PushMonsterResultSVo taskResult = Util.ToObject<UITaskNetVo.PushMonsterResultSVo>(json);
                PureSingleton<UITaskDataMgr>.instance.MonsterTaskFinished(taskResult);
                // The task config decides which mission name is reported: boss or regular monster
                // task.
                MonsterTaskCfg taskCfg=BaseCfgHelper<MonsterTaskCfgHelper, MonsterTaskCfg>.instance.GetCfg(taskResult.taskId);
                if (taskResult.isWinner)
                {
                    if (taskCfg.IsBoss)
                    {
                        TDGAMission.OnCompleted("打怪Boss任务");
                    }
                    else
                    {
                        TDGAMission.OnCompleted("打怪任务");
                    }

                }
                else
                {
                    // A loss is reported with the same failure reason for boss and regular tasks.
                    if (taskCfg.IsBoss)
                    {
                        TDGAMission.OnFailed("打怪Boss任务", "战力不足");
                    }
                    else
                    {
                        TDGAMission.OnFailed("打怪任务", "战力不足");
                    }
                }
                break;

            case TaskCmd.GET_CAVE_TASK_LIST:
                UITaskNetVo.GetCaveTaskListSVo caveTaskSVo = Util.ToObject<UITaskNetVo.GetCaveTaskListSVo>(json);
                PureSingleton<UITaskDataMgr>.instance.SetCaveTask(caveTaskSVo);
                if (GameInitRequest.isInitRequest)
                {
                    GameInitRequest.Reception();
                }
                break;
            case TaskCmd.GET_MONSTER_TASK_REWARD:
                CommonResult getResult = Util.ToObject<CommonResult>(json);
                if (getResult.result != EResultCode.success)
                {
                    NetResultCode.TipResult(getResult.result);

                }
                else
                {
                    // The success reply is read only as a CommonResult, so the task id is taken
                    // from clientJson, the request the client sent.
                    UITaskNetVo.GetMonsterTaskRewardCVo getMonsterRewardCVo = Util.ToObject<UITaskNetVo.GetMonsterTaskRewardCVo>(clientJson);
                    PureSingleton<UITaskDataMgr>.instance.GetMonsterReward(getMonsterRewardCVo.monsterTaskId);

                   
                }
                break;
            case TaskCmd.PUSH_CAVE_TASK_RESULT:
              UITaskNetVo.PushCaveResultSVo caveResult = Util.ToObject<UITaskNetVo.PushCaveResultSVo>(json);
              PureSingleton<UITaskDataMgr>.instance.CaveTaskFinished(caveResult);
              // Cave results are reported under a single mission name, with the same failure
              // reason used for monster losses.
              if (caveResult.isWinner)
              {
                  TDGAMission.OnCompleted("洞窟任务");
              }
              else
              {
                  TDGAMission.OnFailed("洞窟任务", "战力不足");
              }
                break;
            //推送任务完成  
           case TaskCmd.PUSH_TASK_FINISH:
               UITaskNetVo.PushTaskFinishSVo pushTaskFinishSVo = Util.ToObject<UITaskNetVo.PushTaskFinishSVo>(json);
               PureSingleton<UITaskDataMgr>.instance.TaskFinsher(pushTaskFinishSVo);
                break;
           //推送任务值
           case TaskCmd.PUSH_TASK_VALUE:
               UITaskNetVo.PushTaskValueSVo getTaskValueSVo = Util.ToObject<UITaskNetVo.PushTaskValueSVo>(json);
              PureSingleton<UITaskDataMgr>.instance.GetTaskValue(getTaskValueSVo);
                break;
            //推送增加任务
           case TaskCmd.PUSH_ADD_MONSTER_TASK:
               UITaskNetVo.PushAddTaskSVo pushAddTaskSVo = Util.ToObject<UITaskNetVo.PushAddTaskSVo>(json);
               PureSingleton<UITaskDataMgr>.instance.AddTask(pushAddTaskSVo);
                break;
        }
    }


}
