/*
 * Loads language rows from JSON and picks the column matching the player's language setting. The
 * overridden AnalysisConfig gets the JSON from ConfigMgr by key, deserializes it to a list and
 * adds each row to cfgDictionary under its string id. GetText returns the id for a missing row and
 * otherwise one column chosen by SettingData.
 */
using System.Collections.Generic;

public class LanguageCfgHelper : BaseCfgHelper<LanguageCfgHelper, LanguageCfg>
{
    public override void AnalysisConfig(string jsonKey)
    {
        string json = ConfigMgr.instance.GetJson(jsonKey);

        List<LanguageCfg> list = Util.ToObject<List<LanguageCfg>>(json);

        // A duplicate id overwrites instead of throwing, so the last row with that id wins.
        list.ForEach(cfg => {
            if (cfgDictionary.ContainsKey(cfg.GetKey()))
            {
                cfgDictionary[cfg.GetKey()] = cfg as LanguageCfg;
            }
            else
            {
                cfgDictionary.Add(cfg.GetKey(), cfg as LanguageCfg);
            }
        });
    }

    public string GetText(string id)
    {
        LanguageCfg cfg = GetCfg(id);
        if (cfg == null)
        {
            return id;
        }
        else
        {
            // An empty column yields an empty string, which Language.text then replaces with the
            // id; languages without a case fall back to simplified Chinese.
            switch (SettingData.setting.langulage)
            {
                case SettingInfo.Langulage.english:
                    return cfg.english;
                case SettingInfo.Langulage.simplified_chinese:
                    return cfg.simplified_chinese;
                case SettingInfo.Langulage.traditional_chinese:
                    return cfg.traditional_chinese;
                case SettingInfo.Langulage.Japanese:
                    return cfg.japanese;
                case SettingInfo.Langulage.Korean:
                    return cfg.Korean;
                case SettingInfo.Langulage.French:
                    return cfg.French;
                case SettingInfo.Langulage.Spanish:
                    return cfg.Spanish;
                case SettingInfo.Langulage.Portuguese:
                    return cfg.Portuguese;
                case SettingInfo.Langulage.Russian:
                    return cfg.Russian;
                case SettingInfo.Langulage.Arabic:
                    return cfg.Arabic;
                case SettingInfo.Langulage.German:
                    return cfg.German;
                default:
                    return cfg.simplified_chinese;
            }
        }
    }
}
