/** This is an automatically generated class by Luban. Please do not modify it. **/

public class LanguageTypeCfgHelper : BaseCfgHelper<LanguageTypeCfgHelper, LanguageTypeCfg>
{
    /// <summary>
    /// Loads its rows as soon as the singleton is built.
    /// </summary>
    public LanguageTypeCfgHelper():base()
    {
        AnalysisConfig(ConfigRule.LanguageTypeCfg);
    }
}
