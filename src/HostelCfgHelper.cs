/// <summary>
/// Ties HostelCfg rows to the shared singleton helper and passes the Hostel rule during
/// construction.
/// </summary>
public class HostelCfgHelper : BaseCfgHelper<HostelCfgHelper, HostelCfg>
{
	public HostelCfgHelper() : base()
	{
		AnalysisConfig(ConfigRule.Hostel);
	}
}
