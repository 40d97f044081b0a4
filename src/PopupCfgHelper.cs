/** This is an automatically generated class by Luban. Please do not modify it. **/
using System.Collections.Generic;

public class PopupCfgHelper : BaseCfgHelper<PopupCfgHelper, PopupCfg>
{

    /// <summary>
    /// Returns every popup for the trigger, in table order.
    /// </summary>
    public List<PopupCfg> GetCfgByType(TriggerType type)
    {
        return cfgList.FindAll(a => a.triggerType == type);
    }
}
