/*
 * Loads tips. GetRandom picks any row with equal chance, since the integer Range excludes Count,
 * and returns its localized text.
 */
using System;


public class TipsCfgHelper : BaseCfgHelper<TipsCfgHelper, TipsCfg>
{
    public TipsCfgHelper()
        : base()
    {
        AnalysisConfig(ConfigRule.Tips);
    }

    public string GetRandom()
    {
        return cfgList[UnityEngine.Random.Range(0, cfgList.Count)].Tips;
    }
}
