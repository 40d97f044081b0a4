/// <summary>
/// Ties CardExpCfg rows, keyed by level, to the shared singleton helper with the CardExp rule.
/// </summary>
public class CardExpCfgHelper : BaseCfgHelper<CardExpCfgHelper, CardExpCfg>
{
	public CardExpCfgHelper() : base()
	{
		AnalysisConfig(ConfigRule.CardExp);
	}
}
