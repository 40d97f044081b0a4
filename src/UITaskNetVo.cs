/*
 * Holds the data shapes for task network messages. Classes ending in CVo are requests, and those
 * ending in SVo are replies and server pushes. BattleTaskVo looks up its task config the first
 * time it is read, then caches it. OpenPopularity reads the popularity threshold from whichever
 * config matches the task's type.
 */
using System.Collections.Generic;

public class UITaskNetVo{
    public class GetTaskListCVo{
        public int type;

        [NetJsonType(JType.Bool)]
        public bool all = false;
    }

    public class GetTaskRewardCVo{
        public int taskId = 0;
    }

    /// <summary>
    /// 领取怪物任务奖励
    /// </summary>
    public class GetMonsterTaskRewardCVo{
        public int monsterTaskId;
    }

    /// <summary>
    /// 获取洞穴任务列表返回
    /// </summary>
    public class GetCaveTaskListSVo{
        public List<BattleTaskVo> caveTaskList;
    }

    /// <summary>
    /// 获取怪物任务列表返回
    /// </summary>
    public class GetMonsterTaskListSVo{
        public List<BattleTaskVo> taskList;
        /// <summary>
        /// These start as empty lists, so a newly constructed object can be read without null
        /// checks.
        /// </summary>
        public List<int> finishTaskList = new List<int>();
        public List<int> failTaskList = new List<int>();
    }

    /// <summary>
    /// 战斗任务
    /// </summary>
    public class BattleTaskVo{
        public int taskId;
        public MonsterTaskState status;
        public BattleTaskType type;
        /// <summary>
        /// These are cache fields filled on first access through TaskCfg and CaveTaskCfg. Because
        /// they are public, they can also be set directly.
        /// </summary>
        public MonsterTaskCfg taskCfg;
        public CaveTaskCfg caveTaksCfg;

        public MonsterTaskCfg TaskCfg{
            get{
                // The lookup runs only for monster tasks; for cave tasks this returns null. If
                // GetCfg finds nothing, the lookup is tried again on the next read.
                if (taskCfg == null && type == BattleTaskType.MonsterTask){
                    taskCfg = BaseCfgHelper<MonsterTaskCfgHelper, MonsterTaskCfg>.instance.GetCfg(taskId);
                }
                return taskCfg;
            }
        }

        public CaveTaskCfg CaveTaskCfg{
            get{
                if (caveTaksCfg == null && type == BattleTaskType.CaveTask){
                    // The same cache-on-first-read rule applies here, but only for cave tasks.
                    caveTaksCfg = BaseCfgHelper<CaveTaskCfgHelper, CaveTaskCfg>.instance.GetCfg(taskId);
                }
                return caveTaksCfg;
            }
        }

        /// <summary>
        /// 开启所需人气
        /// </summary>
        public int OpenPopularity{
            get{
                // The type picks the config; for example, a cave task with taskId 5 reads
                // needPopularity from CaveTaskCfg id 5. Any type value other than the two listed
                // yields 0.
                if (type == BattleTaskType.CaveTask){
                    return this.CaveTaskCfg.needPopularity;
                }
                if (type == BattleTaskType.MonsterTask){
                    return TaskCfg.needPopularity;
                }
                return 0;
            }
        }
    }

    /// <summary>
    /// 任务状态
    /// </summary>
    public enum TaskState{
        /// <summary>
        /// 不是该任务
        /// </summary>
        [NameInfo("不是该任务")]
        Not_Task,

        /// <summary>
        /// 已完成只是没领取奖励
        /// </summary>
        [NameInfo("已完成只是没领取奖励")]
        Finsh_Task,

        /// <summary>
        /// 已完成并已经领取奖励
        /// </summary> 
        [NameInfo("已完成并已经领取奖励")]
        Get_Task,
    }

    /// <summary>
    /// 战斗任务类型
    /// </summary>
    public enum BattleTaskType{
        /// <summary>
        /// Explicit values fix the integers stored in the type fields of BattleTaskVo and
        /// PushAddTaskSVo.
        /// </summary>
        MonsterTask = 0,
        CaveTask = 1,
    }

    /// <summary>
    /// 怪物任务状态
    /// </summary>
    public enum MonsterTaskState{
        /// <summary>
        /// Explicit values fix the integers stored in BattleTaskVo.status.
        /// </summary>
        Unclaimed = 0,
        Doing = 1,
        Finished = 2,
    }

    /// <summary>
    /// 洞穴战斗结果通知
    /// </summary>
    public class PushCaveResultSVo{
        public bool isWinner;
        public int taskId;
    }

    /// <summary>
    /// 怪物战斗结果通知
    /// </summary>
    public class PushMonsterResultSVo{
        public bool isWinner;
        public int taskId;
    }

    /// <summary>
    /// 任务奖励值改变通知
    /// </summary>
    public class PushTaskValueSVo{
        public int taskId;

        /// <summary>
        /// 任务值 赋值就行
        /// </summary>
        public int currValue = 0;
    }

    /// <summary>
    /// 任务完成通知
    /// </summary>
    public class PushTaskFinishSVo{
        public int taskId;
    }

    /// <summary>
    /// 新增任务通知
    /// </summary>
    public class PushAddTaskSVo{
        public BattleTaskType taskType;
        public int taskId;
    }

    /// <summary>
    /// 获取任务列表返回
    /// </summary> 
    public class GetTaskListSVo {
        public int type;

        /// <summary>
        /// 新手任务情况
        /// </summary>
        public List<TaskSVo> noviceTasks = null;
    }

    //获取任务奖励返回
    public class GetTaskRewardSVo : CommonResult {
        /// <summary>
        /// Inherits from CommonResult, so it carries the result code alongside taskId.
        /// </summary>
        public int taskId;
    }
}
