/*
 * Loads TreasureTypeCfg rows from ConfigRule.TreasureType on construction and lists every row with
 * a given site type.
 */
using System.Collections.Generic;

public class TreasureTypeCfgHelper : BaseCfgHelper<TreasureTypeCfgHelper, TreasureTypeCfg>
{
    public TreasureTypeCfgHelper():base()
    {
        AnalysisConfig(ConfigRule.TreasureType);
    }

    public List<TreasureTypeCfg> GetCfgByType(SiteType st)
    {
        return cfgList.FindAll(a => a.siteType == st);
    }
}
