/// <summary>
/// Helper whose constructor loads FestivalOneCfg rows from ConfigRule.FestivalOne.
/// </summary>
public class FestivalOneCfgHelper : BaseCfgHelper<FestivalOneCfgHelper, FestivalOneCfg>
{
    public FestivalOneCfgHelper():base()
    {
        AnalysisConfig(ConfigRule.FestivalOne);
    }
}
