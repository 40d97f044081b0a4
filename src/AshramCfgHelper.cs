/// <summary>
/// Ties AshramCfg rows to the shared singleton helper and passes the Ashram rule during
/// construction.
/// </summary>
public class AshramCfgHelper : BaseCfgHelper<AshramCfgHelper, AshramCfg>
{
	public AshramCfgHelper() : base()
	{
		AnalysisConfig(ConfigRule.Ashram);
	}
}
