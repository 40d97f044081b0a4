/// <summary>
/// Table access for ExchangeRewardCfg rows, with no added behavior.
/// </summary>
public class ExchangeRewardCfgHelper : BaseCfgHelper<ExchangeRewardCfgHelper, ExchangeRewardCfg>
{
}
