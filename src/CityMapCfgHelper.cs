/*
 * Loads CityMapCfg rows from ConfigRule.CityMapCfg on construction and filters them by their
 * condition value.
 */
using System.Collections.Generic;

public class CityMapCfgHelper : BaseCfgHelper<CityMapCfgHelper, CityMapCfg>
{
    public CityMapCfgHelper():base()
    {
        AnalysisConfig(ConfigRule.CityMapCfg);
    }

    public List<CityMapCfg> GetCfgByType(Condition type)
    {
        return cfgList.FindAll(a => a.condition == type);
    }
}
