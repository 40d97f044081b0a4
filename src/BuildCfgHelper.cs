/*
 * Loads BuildCfg rows from ConfigRule.Build on construction and filters them by their type field.
 */
using System.Collections.Generic;

public class BuildCfgHelper : BaseCfgHelper<BuildCfgHelper, BuildCfg>
{
    public BuildCfgHelper():base()
    {
        AnalysisConfig(ConfigRule.Build);
    }

    public List<BuildCfg> GetCfgByType(int type)
    {
        return GetAllCfg().FindAll(a => a.type == type);
    }

}
