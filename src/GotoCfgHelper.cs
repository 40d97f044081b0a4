/** This is an automatically generated class by Luban. Please do not modify it. **/
using System.Collections.Generic;

public class GotoCfgHelper : BaseCfgHelper<GotoCfgHelper, GotoCfg>
{

    public GotoCfgHelper():base()
    {
        AnalysisConfig(ConfigRule.Goto);
    }

    /// <summary>
    /// Returns every row whose gotoID matches, or an empty list, never null.
    /// </summary>
    public List<GotoCfg> GetGotoCfgList(int gotoId)
    {
        return GetAllCfg().FindAll(a => a.gotoID == gotoId);
    }
}
