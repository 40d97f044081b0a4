/// <summary>
/// Table access for CaveTaskCfg rows, all behavior inherited from BaseCfgHelper.
/// </summary>
public class CaveTaskCfgHelper : BaseCfgHelper<CaveTaskCfgHelper, CaveTaskCfg>
{
}
