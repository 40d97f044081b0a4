/// <summary>
/// Holds one task's server state: id, progress, target and claim state. On first read, DailyTaskCfg
/// looks up the config by taskId and caches it in the public field.
/// </summary>
public class TaskSVo
{
    public int taskId;
    public int currValue;
    public int targetValue;
    public UITaskNetVo.TaskState state;

    public DailyTaskCfg dailyTaskCfg;

    public DailyTaskCfg DailyTaskCfg
    {
        get
        {
            if (dailyTaskCfg == null)
            {
                dailyTaskCfg = BaseCfgHelper<DailyTaskCfgHelper, DailyTaskCfg>.instance.GetCfg(taskId);
            }
            return dailyTaskCfg;
        }
    }
}
