/// <summary>
/// Table access for MonsterTaskCfg rows, with no added behavior.
/// </summary>
public class MonsterTaskCfgHelper : BaseCfgHelper<MonsterTaskCfgHelper, MonsterTaskCfg>
{
}
