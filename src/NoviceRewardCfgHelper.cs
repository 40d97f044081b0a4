/// <summary>
/// Table access for NoviceRewardCfg rows, with no added behavior.
/// </summary>
public class NoviceRewardCfgHelper : BaseCfgHelper<NoviceRewardCfgHelper, NoviceRewardCfg>
{
}
