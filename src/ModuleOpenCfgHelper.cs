/** This is an automatically generated class by Luban. Please do not modify it. **/

public class ModuleOpenCfgHelper : BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>
{

    public ModuleOpenCfgHelper():base()
    {
        AnalysisConfig(ConfigRule.ModuleOpen);
    }

    /// <summary>
    /// Returns the first row whose minLevel equals level exactly, or null when none does.
    /// </summary>
    public ModuleOpenCfg  GetCfgByLevel(int level)
    {
        return cfgList.Find(a => a.minLevel == level);
    }

    /// <summary>
    /// Checks rows with minLevel 0 on popularity only and the others on palace building level only,
    /// showing a tip with the required value when wantTips is set.
    /// </summary>
    public OpenFlag CheackOpenFlag(ModuleType mt, bool wantTips = true)
    {
        int level = PureSingleton<UIMainCityDataMgr>.instance.buildingData.BuildingLevel[BuildingType.Palace];
        int popularity = PlayerData.playerVo.Popularity;
        ModuleOpenCfg cfg = ModuleOpenCfgHelper.instance.GetCfg(mt.ToString());

        // For example, minLevel 0 with minPopularity 50 and popularity 30 gives Low_Popularity,
        // while minLevel 5 with palace level 3 gives Low_Level.
        if(cfg.minLevel == 0)
        {
            if (popularity < cfg.minPopularity)
            {
                if (wantTips)
                {
                    UIDialog.JustShowText(Language.text("ui_module_popularity", cfg.minPopularity));
                }
                return OpenFlag.Low_Popularity;
            }
        }
        else if(level < cfg.minLevel)
        {
            if (wantTips)
            {
                UIDialog.JustShowText(Language.text("ui_module_level", cfg.minLevel));
            }
            return OpenFlag.Low_Level;
        }

        return OpenFlag.Open;
    }
}
