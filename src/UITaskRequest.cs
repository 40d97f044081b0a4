/// <summary>
/// Static helpers that send task-module commands over GameSocket. Replies arrive in the
/// UITaskReception switch. The two reward requests show UIWaiting first, and UITaskReception hides
/// it when a reply with a command id below 10000 arrives outside initialization.
/// </summary>
public class UITaskRequest
{


    /**领取任务列表*/
    public static void GetDailyMissionList()
    {
        // The body is null because the list request needs no parameters.
        GameSocket.SendMessage(ENetModule.TASK, (int)TaskCmd.GET_TASK_LIST, null, false);
    }

    /**完成任务*/
    public static void FinshMission(int takeID)
    {

        UIWaiting.Show();

        UITaskNetVo.GetTaskRewardCVo msg = new UITaskNetVo.GetTaskRewardCVo();
        msg.taskId = takeID;
        GameSocket.SendMessage(ENetModule.TASK, (int)TaskCmd.GET_TASK_REWARD, msg, false);
    }
    /// <summary>
    /// 获取任务值
    /// </summary>
    public void GetTaskValue()
    {
        // Unlike the other senders, this one is an instance method. It sends the push-value
        // command id with an empty body.
        GameSocket.SendMessage(ENetModule.TASK, (int)TaskCmd.PUSH_TASK_VALUE, null, false);
    }



    /**领取作战任务*/
    public static void GetFightMission()
    {
        GameSocket.SendMessage(ENetModule.TASK, (int)TaskCmd.GET_MONSTER_TASK, null, false);
    }

    /**领取洞窟任务*/
    public static void GetCaveMission()
    {
        GameSocket.SendMessage(ENetModule.TASK, (int)TaskCmd.GET_CAVE_TASK_LIST, null, false);
    }

    /// <summary>
    /// 领取任务奖励
    /// </summary>
    /// <param name="taskId"></param>
    public static void GetMonsterReward(int taskId)
    {
        UIWaiting.Show();
        UITaskNetVo.GetMonsterTaskRewardCVo msg = new UITaskNetVo.GetMonsterTaskRewardCVo();
        msg.monsterTaskId = taskId;
        // Only this request passes true as the final argument. Its reply handler in
        // UITaskReception reads monsterTaskId back from clientJson.
        GameSocket.SendMessage(ENetModule.TASK, (int)TaskCmd.GET_MONSTER_TASK_REWARD, msg, true);
    }
}
