/*
 * Adds a filter returning every CityCfg row whose type matches.
 */
using System.Collections.Generic;

public class CityCfgHelper : BaseCfgHelper<CityCfgHelper, CityCfg>
{
    public List<CityCfg> GetCfgByType(int type)
    {
        return GetAllCfg().FindAll(a => a.type == type);
    }

}
