/// <summary>
/// Ties WareHouseCfg rows to the shared singleton helper with the WareHouse rule.
/// </summary>
public class WareHouseCfgHelper : BaseCfgHelper<WareHouseCfgHelper, WareHouseCfg>
{
	public WareHouseCfgHelper() : base()
	{
		AnalysisConfig(ConfigRule.WareHouse);
	}
}
