/// <summary>
/// Helper whose constructor loads CountryCfg rows from ConfigRule.Country.
/// </summary>
public class CountryCfgHelper : BaseCfgHelper<CountryCfgHelper, CountryCfg>
{
    public CountryCfgHelper():base()
    {
        AnalysisConfig(ConfigRule.Country);
    }
}
