/// <summary>
/// Ties PalaceCfg rows to the shared singleton helper and passes the Palace rule during
/// construction.
/// </summary>
public class PalaceCfgHelper : BaseCfgHelper<PalaceCfgHelper, PalaceCfg>
{
	public PalaceCfgHelper() : base()
	{
		AnalysisConfig(ConfigRule.Palace);
	}
}
