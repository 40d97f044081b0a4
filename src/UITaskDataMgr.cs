/*
 * Keeps the client-side task state and turns server pushes into UI messages. Main-city tasks live
 * in taskList and are split into common and daily views by the config's Resrt flag. Monster and
 * cave battle tasks arrive as two separate lists, which SetBattleTask merges into battleTask once
 * both are present. Monster battle outcomes are first recorded in finishTaskList or failTaskList,
 * and FinishedMonsterTask or GetMonsterReward acts on them later. Changes post EMessage
 * notifications, and taking or finishing a task can open a configured popup.
 */
using System.Collections.Generic;
using UnityEngine;

public class UITaskDataMgr : PureSingleton<UITaskDataMgr>, IDispose
{
    internal UITaskNetVo.GetMonsterTaskListSVo monsterTask;
    internal UITaskNetVo.GetCaveTaskListSVo caveTask;
    internal List<UITaskNetVo.BattleTaskVo> battleTask;
    /// <summary>
    /// The battle task most recently taken through OnTakeMonsterTask or OnTaskCaveTask.
    /// </summary>
    internal UITaskNetVo.BattleTaskVo taskVo;
    internal CaveTaskCfg CaveTask;
    internal bool isWaiting = false;

    public UITaskDataMgr()
    {
        // Hands this instance to DisposeDataMgr at construction; Dispose below clears the task
        // lists.
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }

    /// <summary>
    /// Sorts the shared battleTask list in place on every read. Higher status enum values come
    /// first, then lower OpenPopularity: with equal status, popularity 3 comes before 5.
    /// SetBattleTask must have run at least once so the list exists.
    /// </summary>
    internal List<UITaskNetVo.BattleTaskVo> BattleTask
    {
        get
        {
            battleTask.Sort((a, b) =>
            {
                if (a.status != b.status)
                    return (int)b.status - (int)a.status;
                return a.OpenPopularity - b.OpenPopularity;
            });
            return battleTask;
        }
    }

    /// <summary>
    /// Rebuilds battleTask with monster tasks first, then cave tasks. The list object is created on
    /// the first call and kept. It is only cleared and refilled, and InspectMonsterTask only
    /// posted, once both monsterTask and caveTask have arrived.
    /// </summary>
    void SetBattleTask()
    {
        if (battleTask == null)
            battleTask = new List<UITaskNetVo.BattleTaskVo>();
        if (monsterTask == null || caveTask == null)
        {
            return;
        }
        battleTask.Clear();
        battleTask.AddRange(monsterTask.taskList);
        battleTask.AddRange(caveTask.caveTaskList);

        MessageCenter.PostMessage(EMessage.InspectMonsterTask);
    }

    //--------------Main City Task----------------
    internal UITaskNetVo.GetTaskListSVo taskList;

    /// <summary>
    /// 任务领取状态
    /// </summary>
    public UITaskNetVo.TaskState state { get; private set; }

    /// <summary>
    /// FindAll builds a new list on each read that holds the same TaskSVo objects. Sorting the
    /// result leaves noviceTasks in its order, while state changes on items show through. Common
    /// tasks are those whose config has Resrt false.
    /// </summary>
    public List<TaskSVo> CommonTasks
    {
        get { return taskList.noviceTasks.FindAll(a => a.DailyTaskCfg.Resrt == false); }
    }

    /// <summary>
    /// Daily tasks are those whose config has Resrt true; reading either property loads every
    /// task's DailyTaskCfg.
    /// </summary>
    public List<TaskSVo> DailyTasks
    {
        get { return taskList.noviceTasks.FindAll(a => a.DailyTaskCfg.Resrt == true); }
    }

    /// <summary>
    /// 设置任务列表 -- from 服务器
    /// </summary>
    internal void SetTaskData(UITaskNetVo.GetTaskListSVo taskList)
    {
        // Replaces the whole list with the server's, then tells listeners to rebuild from it.
        this.taskList = taskList;
        MessageCenter.PostMessage(EMessage.Task_Refresh);
        MessageCenter.PostMessage(EMessage.InspectTask);
    }

    internal void TaskFinsher(UITaskNetVo.PushTaskFinishSVo pushTaskFinish)
    {
        if (taskList == null)
        {
            OutLog.LogError("Task Data Is Null");
            return;
        }
        // Ids missing from the current list are ignored and no message is posted.
        TaskSVo vo = taskList.noviceTasks.Find(a => a.taskId == pushTaskFinish.taskId);
        if (vo != null)
        {
            // Finsh_Task is the state in which the row's accept button becomes clickable and sends
            // the finish request.
            vo.state = UITaskNetVo.TaskState.Finsh_Task;
            MessageCenter.PostMessage(EMessage.Task_RefrshItem, vo.taskId);
            MessageCenter.PostMessage(EMessage.InspectTask);
        }
    }

    internal void GetTaskValue(UITaskNetVo.PushTaskValueSVo pushTaskValue)
    {
        if (taskList == null)
        {
            OutLog.LogError("Task Data Is Null");
            return;
        }
        // Only progress changes here; the state is left to the finish push.
        if (taskList.noviceTasks == null)
            return;
        TaskSVo vo = taskList.noviceTasks.Find(a => a.taskId == pushTaskValue.taskId);
        if (vo != null)
        {
            vo.currValue = pushTaskValue.currValue;
            MessageCenter.PostMessage(EMessage.Task_RefrshItem, vo.taskId);
        }
    }

    /// <summary>
    /// Drops the main-city and monster data and the merged list; the next SetBattleTask call
    /// creates a new empty list.
    /// </summary>
    public void Dispose()
    {
        taskList = null;
        monsterTask = null;
        battleTask = null;
    }

    //-----------------Battle Task---------------------   
    internal void SetMonsterTask(UITaskNetVo.GetMonsterTaskListSVo monsterTask)
    {
        this.monsterTask = monsterTask;
        // Tags every incoming task as MonsterTask so the merged list can tell the two kinds apart.
        monsterTask.taskList.ForEach(a => a.type = UITaskNetVo.BattleTaskType.MonsterTask);

        SetBattleTask();

        // Tasks the server already lists as won are claimed at once, with one reward request per
        // id, after the merged list is rebuilt.
        for (int i = 0; i < monsterTask.finishTaskList.Count; i++)
            UITaskRequest.GetMonsterReward(monsterTask.finishTaskList[i]);

        MessageCenter.PostMessage(EMessage.Task_MonsterList_Refresh);
    }

    internal void SetCaveTask(UITaskNetVo.GetCaveTaskListSVo caveTask)
    {
        this.caveTask = caveTask;
        // Tags every incoming task as CaveTask before merging.
        caveTask.caveTaskList.ForEach(a => a.type = UITaskNetVo.BattleTaskType.CaveTask);

        SetBattleTask();

        MessageCenter.PostMessage(EMessage.Task_MonsterList_Refresh);
    }

    /// <summary>
    /// Builds a bare BattleTaskVo with only id and type set and appends it to the list of its type.
    /// If that list has not arrived, the task is dropped with an error and nothing is posted. A
    /// type that is neither kind still triggers a rebuild and a refresh.
    /// </summary>
    internal void AddTask(UITaskNetVo.PushAddTaskSVo taskvo)
    {
        UITaskNetVo.BattleTaskVo task = new UITaskNetVo.BattleTaskVo();
        task.taskId = taskvo.taskId;
        task.type = taskvo.taskType;
        if (taskvo.taskType == UITaskNetVo.BattleTaskType.MonsterTask)
        {
            if (monsterTask == null)
            {
                OutLog.LogError("Monster Task Data Is Null.");
                return;
            }
            monsterTask.taskList.Add(task);
        }
        if (taskvo.taskType == UITaskNetVo.BattleTaskType.CaveTask)
        {
            if (caveTask == null)
            {
                OutLog.LogError("Cave Task Data Is Null.");
                return;
            }
            caveTask.caveTaskList.Add(task);
        }
        SetBattleTask();
        MessageCenter.PostMessage(EMessage.Task_MonsterList_Refresh);
    }

    internal void MonsterTaskFinished(UITaskNetVo.PushMonsterResultSVo pushMonsterResult)
    {
        if (monsterTask == null)
        {
            OutLog.LogError("Monster Task Data Is Null.");
            return;
        }
        // Only records the outcome, with no message; the list changes later, when
        // FinishedMonsterTask or GetMonsterReward runs for this id.
        if (pushMonsterResult.isWinner)
        {
            monsterTask.finishTaskList.Add(pushMonsterResult.taskId);
        }
        else //失败
        {
            monsterTask.failTaskList.Add(pushMonsterResult.taskId);
        }
    }

    internal void CaveTaskFinished(UITaskNetVo.PushCaveResultSVo pushCaveResult)
    {
        // A won cave task leaves its list at once. The cave finish popup (type 2) is checked even
        // when the id was not in the list.
        if (pushCaveResult.isWinner) //胜利
        {
            if (caveTask == null)
            {
                OutLog.LogError("Cave Task Data Is Null.");
                return;
            }
            UITaskNetVo.BattleTaskVo vo = caveTask.caveTaskList.Find(a => a.taskId == pushCaveResult.taskId);
            if (vo != null)
            {
                caveTask.caveTaskList.Remove(vo);

                SetBattleTask();

                MessageCenter.PostMessage(EMessage.Task_MonsterList_Refresh);
            }
            CheckFinishedPopup(pushCaveResult.taskId, 2);
        }
        else
        {
            // On a loss the task stays listed and goes back to Unclaimed; no refresh message is
            // posted here.
            UITaskNetVo.BattleTaskVo vo = caveTask.caveTaskList.Find(a => a.taskId == pushCaveResult.taskId);
            vo.status = UITaskNetVo.MonsterTaskState.Unclaimed;
        }
    }

    internal void OnTakeMonsterTask(int taskID)
    {
        // Unknown ids do nothing. Otherwise the task becomes Doing, is remembered in taskVo and
        // may open the take popup for type 1 (monster).
        UITaskNetVo.BattleTaskVo task = monsterTask.taskList.Find(a => a.taskId == taskID);
        if (task != null)
        {
            task.status = UITaskNetVo.MonsterTaskState.Doing;
            taskVo = task;
            MessageCenter.PostMessage(EMessage.Task_Monster_OnTake, task.taskId);
            CheckTakePopup(taskID, 1);
        }
    }

    internal void OnTaskCaveTask(int taskID)
    {
        UITaskNetVo.BattleTaskVo task = caveTask.caveTaskList.Find(a => a.taskId == taskID);
        if (task != null)
        {
            task.status = UITaskNetVo.MonsterTaskState.Doing;
            taskVo = task;
            // Unlike the monster path, taking a cave task also loads its cave config into CaveTask
            // and raises isWaiting.
            CaveTask = BaseCfgHelper<CaveTaskCfgHelper, CaveTaskCfg>.instance.GetCfg(task.taskId);
            isWaiting = true;
            MessageCenter.PostMessage(EMessage.Task_Monster_OnTake, task.taskId);
            CheckTakePopup(taskID, 2);
        }
    }

    //手动请求日常任务
    internal void FinishedDailyTask(int id)
    {
        // Expects id to be in noviceTasks. Daily (Resrt) tasks with IsKeep stay listed as
        // Get_Task, and other daily tasks are removed. For common tasks a fresh list is requested
        // from the server instead.
        TaskSVo temp = taskList.noviceTasks.Find(a => a.taskId == id);
        if (temp.DailyTaskCfg.Resrt)
        {
            if (temp.DailyTaskCfg.IsKeep)
            {
                TaskSVo t = DailyTasks.Find(a => a.taskId == id);
                t.state = UITaskNetVo.TaskState.Get_Task;
                MessageCenter.PostMessage(EMessage.Task_RefrshItem, id);
                MessageCenter.PostMessage(EMessage.Task_Refresh);
            }
            else
            {
                taskList.noviceTasks.RemoveAll(a => a.taskId == id);
                MessageCenter.PostMessage(EMessage.Task_Refresh);
            }
        }
        else
        {
            UITaskRequest.GetDailyMissionList();
        }
        // The reward view also gets the card list, but only when the config has a card.
        if (temp.DailyTaskCfg.card != null)
            UIGetItemMgr.OpenView(temp.DailyTaskCfg.RewardItem, temp.DailyTaskCfg.RewardCard);
        else
            UIGetItemMgr.OpenView(temp.DailyTaskCfg.RewardItem);
        // Type 3 is the main-city task code in the popup trigger arguments, next to 1 for monster
        // and 2 for cave.
        CheckFinishedPopup(id, 3);
    }

    /// <summary>
    /// Each FinishedTask PopupCfg holds triggerArg as type_id, and the first entry whose type and
    /// id both match is opened before the search stops. For example, triggerArg 2_1005 matches
    /// CaveTaskFinished for task 1005.
    /// </summary>
    private static void CheckFinishedPopup(int id, int type)
    {
        List<PopupCfg> list = BaseCfgHelper<PopupCfgHelper, PopupCfg>.instance.GetCfgByType(TriggerType.FinishedTask);
        for (int i = 0; i < list.Count; i++)
        {
            PopupCfg item = list[i];
            string[] arg = item.triggerArg.Split('_');
            if (int.Parse(arg[0]) == type && int.Parse(arg[1]) == id)
            {
                PureSingleton<UIPopupDataMgr>.instance.OpenView(item);
                break;
            }
        }
    }

    /// <summary>
    /// Same matching as CheckFinishedPopup, but over TakeTask triggers; callers here pass only
    /// types 1 and 2.
    /// </summary>
    private static void CheckTakePopup(int taskID, int type)
    {
        List<PopupCfg> list = BaseCfgHelper<PopupCfgHelper, PopupCfg>.instance.GetCfgByType(TriggerType.TakeTask);
        for (int i = 0; i < list.Count; i++)
        {
            PopupCfg item = list[i];
            string[] arg = item.triggerArg.Split('_');
            if (int.Parse(arg[0]) == type && int.Parse(arg[1]) == taskID)
            {
                PureSingleton<UIPopupDataMgr>.instance.OpenView(item);
                break;
            }
        }
    }

    //被打败后 自己领取任务
    internal void GetMonsterReward(int taskId)
    {
        // Acts only when the id is in finishTaskList and removes it first, so a second call for
        // the same id does nothing. It then drops the task from the list, checks the monster
        // finish popup and calls FinishedMonsterTask on the monster battle data manager, even if
        // the task itself was not found.
        if (monsterTask.finishTaskList.Contains(taskId))
        {
            monsterTask.finishTaskList.Remove(taskId);
            UITaskNetVo.BattleTaskVo task = monsterTask.taskList.Find(a => a.taskId == taskId);
            if (task != null)
            {
                monsterTask.taskList.Remove(task);

                SetBattleTask();

                MessageCenter.PostMessage(EMessage.Task_MonsterList_Refresh);
            }

            CheckFinishedPopup(taskId, 1);

            PureSingleton<battle.MonsterTaskBattleDataMgr>.instance.FinishedMonsterTask();
        }
    }

    // 直接战斗领取
    internal void FinishedMonsterTask(int taskId)
    {
        // Won ids send a reward request, and lost ids return the task to Unclaimed while the id
        // stays in failTaskList. Ids in neither list are ignored.
        if (monsterTask.finishTaskList.Contains(taskId))
        {
            UITaskRequest.GetMonsterReward(taskId);
        }
        else if (monsterTask.failTaskList.Contains(taskId))
        {
            UITaskNetVo.BattleTaskVo vo = monsterTask.taskList.Find(a => a.taskId == taskId);
            if (vo != null)
            {
                vo.status = UITaskNetVo.MonsterTaskState.Unclaimed;

                SetBattleTask();

                MessageCenter.PostMessage(EMessage.Task_MonsterList_Refresh);
            }
        }
    }
}
