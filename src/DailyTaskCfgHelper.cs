/// <summary>
/// Table access for DailyTaskCfg rows, with no added behavior.
/// </summary>
public class DailyTaskCfgHelper : BaseCfgHelper<DailyTaskCfgHelper, DailyTaskCfg>
{
}
