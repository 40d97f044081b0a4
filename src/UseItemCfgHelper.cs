/** This is an automatically generated class by Luban. Please do not modify it. **/

public class UseItemCfgHelper : BaseCfgHelper<UseItemCfgHelper, UseItemCfg>
{

    /// <summary>
    /// Loads its rows as soon as the singleton is built, so lookups never run before the table is
    /// filled.
    /// </summary>
    public UseItemCfgHelper():base()
    {
        AnalysisConfig(ConfigRule.UseItem);
    }
}
