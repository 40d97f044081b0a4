/// <summary>
/// Helper whose constructor loads HeadIconCfg rows from ConfigRule.HeadIcon.
/// </summary>
public class HeadIconCfgHelper : BaseCfgHelper<HeadIconCfgHelper, HeadIconCfg>
{
    public HeadIconCfgHelper():base()
    {
        AnalysisConfig(ConfigRule.HeadIcon);
    }
}
