/// <summary>
/// The singleton helper for MonsterCfg rows; its constructor adds nothing beyond the base
/// constructor.
/// </summary>
public class MonsterCfgHelper : BaseCfgHelper<MonsterCfgHelper, MonsterCfg>
{
    public MonsterCfgHelper() : base()
    {
    }
}
