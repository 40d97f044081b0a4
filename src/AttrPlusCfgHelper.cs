/// <summary>
/// Ties AttrPlusCfg rows to the shared singleton helper and passes the AttrPlus rule during
/// construction.
/// </summary>
public class AttrPlusCfgHelper : BaseCfgHelper<AttrPlusCfgHelper, AttrPlusCfg>
{
    public AttrPlusCfgHelper()
        : base()
    {
        AnalysisConfig(ConfigRule.AttrPlus);
    }
}
