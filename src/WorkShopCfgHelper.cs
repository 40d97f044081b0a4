/// <summary>
/// Ties WorkShopCfg rows to the shared singleton helper with the WorkShop rule.
/// </summary>
public class WorkShopCfgHelper : BaseCfgHelper<WorkShopCfgHelper, WorkShopCfg>
{
	public WorkShopCfgHelper() : base()
	{
		AnalysisConfig(ConfigRule.WorkShop);
	}
}
