/** This is an automatically generated class by Luban. Please do not modify it. **/
using System;
using System.Collections.Generic;

public class RandomNameCfgHelper : BaseCfgHelper<RandomNameCfgHelper, RandomNameCfg>
{
    public RandomNameCfgHelper():base()
    {
        AnalysisConfig(ConfigRule.RandomName);
    }

    public string GetRangeName()
    {
        // English settings draw from the simplified Chinese rows; every other language uses its
        // own rows.
        var lan = ((SettingData.setting.langulage == SettingInfo.Langulage.english) ? SettingInfo.Langulage.simplified_chinese : SettingData.setting.langulage);

        List<RandomNameCfg> list = cfgList.FindAll(a => a.language == lan);
        if (list.Count == 0)
            return string.Empty;

        // The two halves come from independently chosen rows, since Range excludes its upper
        // bound, so 3 rows give up to 9 names; no rows give an empty string.
        return list[UnityEngine.Random.Range(0, list.Count)].firstName + list[UnityEngine.Random.Range(0, list.Count)].secondName;
    }
}
