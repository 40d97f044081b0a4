/*
 * Loads every configuration table's raw text at startup and reports progress while doing it. Init
 * runs as a coroutine that takes one table name from ConfigRule at a time. For each name, LoadData
 * fetches the text through AssetMgr and moves the loading bar. The text is stored in cfgDic under
 * that name, and for many tables the matching helper's AnalysisConfig is called straight away.
 * GetJson later hands each stored text out once and drops it. isRead turns true only after the
 * last table, so readers must wait for it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class ConfigMgr : PureSingleton<ConfigMgr>
{
    /// <summary>
    /// 配置Bundle
    /// </summary>
    private AssetBundle cfgBundle;
    /// <summary>
    /// 已加载数量
    /// </summary>
    private int index = 0;
    /// <summary>
    /// 是否加载完成
    /// </summary>
    private bool loadFinish = false;
    /// <summary>
    /// 是否解析完成
    /// </summary>
    public bool isRead = false;
    /// <summary>
    /// 配置内容
    /// </summary>
    private Dictionary<string, string> cfgDic = new Dictionary<string, string>();
    /// <summary>
    /// 配置总数
    /// </summary>
    private int totalNum = 30;
    /// <summary>
    /// Unity coroutine: nothing runs until it is started with StartCoroutine or iterated, and each
    /// yield spreads the work across frames.
    /// </summary>
    public static IEnumerator Init()
    {
        // Clearing first lets Init run again without Add throwing on a name that is already
        // stored.
        instance.cfgDic.Clear();
        // ConfigRule declares only public static string fields, so this count equals the number of
        // table names, including any that Init never loads.
        FieldInfo[] fields = typeof(ConfigRule).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.Static);
        // Every ConfigRule field counts toward the denominator, whether or not a matching Add
        // appears below.
        instance.totalNum = fields.Length;

        // Each step follows the same pattern: LoadData reads the text and advances the bar, Add
        // stores it, and the helper, where one is called, receives the name. Add throws if two
        // ConfigRule fields share a value.
        instance.cfgDic.Add(ConfigRule.WorldCfg, instance.LoadData(ConfigRule.WorldCfg));
        WroldCfgHelper.instance.AnalysisConfig(ConfigRule.WorldCfg);
        // Yielding null pauses until the next frame, so the loading bar can redraw between tables.
        yield return null;

        instance.cfgDic.Add(ConfigRule.ItemCfg, instance.LoadData(ConfigRule.ItemCfg));
        ItemCfgHelper.instance.AnalysisConfig(ConfigRule.ItemCfg);
        yield return null;

        // The three language tables all go to the same LanguageCfgHelper, one call per table name.
        instance.cfgDic.Add(ConfigRule.LanguageErrorCfg, instance.LoadData(ConfigRule.LanguageErrorCfg));
        LanguageCfgHelper.instance.AnalysisConfig(ConfigRule.LanguageErrorCfg);
        yield return null;

        instance.cfgDic.Add(ConfigRule.LanguageUICfg, instance.LoadData(ConfigRule.LanguageUICfg));
        LanguageCfgHelper.instance.AnalysisConfig(ConfigRule.LanguageUICfg);
        yield return null;

        instance.cfgDic.Add(ConfigRule.LanguageNameDesc, instance.LoadData(ConfigRule.LanguageNameDesc));
        LanguageCfgHelper.instance.AnalysisConfig(ConfigRule.LanguageNameDesc);
        yield return null;

        // Tables with no helper call, like this one, stay in cfgDic until some caller takes them
        // with GetJson.
        instance.cfgDic.Add(ConfigRule.LanguageTypeCfg, instance.LoadData(ConfigRule.LanguageTypeCfg));
        yield return null;

        instance.cfgDic.Add(ConfigRule.PlatformCfg, instance.LoadData(ConfigRule.PlatformCfg));
        PlatformCfgHelper.instance.AnalysisConfig(ConfigRule.PlatformCfg);
        yield return null;

        instance.cfgDic.Add(ConfigRule.HeadIcon, instance.LoadData(ConfigRule.HeadIcon));
        yield return null;

        instance.cfgDic.Add(ConfigRule.BuyCount, instance.LoadData(ConfigRule.BuyCount));
        yield return null;

        instance.cfgDic.Add(ConfigRule.Card, instance.LoadData(ConfigRule.Card));
        CardCfgHelper.instance.AnalysisConfig(ConfigRule.Card);
        yield return null;

        instance.cfgDic.Add(ConfigRule.CardExp, instance.LoadData(ConfigRule.CardExp));
        yield return null;

        instance.cfgDic.Add(ConfigRule.OnHook, instance.LoadData(ConfigRule.OnHook));
        yield return null;

        instance.cfgDic.Add(ConfigRule.MapPos, instance.LoadData(ConfigRule.MapPos));
        yield return null;

        instance.cfgDic.Add(ConfigRule.Monster, instance.LoadData(ConfigRule.Monster));
        MonsterCfgHelper.instance.AnalysisConfig(ConfigRule.Monster);
        yield return null;

        instance.cfgDic.Add(ConfigRule.Palace, instance.LoadData(ConfigRule.Palace));
        yield return null;

        instance.cfgDic.Add(ConfigRule.Order, instance.LoadData(ConfigRule.Order));
        OrderCfgHelper.instance.AnalysisConfig(ConfigRule.Order);
        yield return null;

        instance.cfgDic.Add(ConfigRule.Shop, instance.LoadData(ConfigRule.Shop));
        ShopCfgHelper.instance.AnalysisConfig(ConfigRule.Shop);
        yield return null;

        instance.cfgDic.Add(ConfigRule.TreasureBox, instance.LoadData(ConfigRule.TreasureBox));
        yield return null;

        instance.cfgDic.Add(ConfigRule.TreasureType, instance.LoadData(ConfigRule.TreasureType));
        yield return null;

        instance.cfgDic.Add(ConfigRule.Buff, instance.LoadData(ConfigRule.Buff));
        BuffCfgHelper.instance.AnalysisConfig(ConfigRule.Buff);
        yield return null;

        instance.cfgDic.Add(ConfigRule.DropOutCfg, instance.LoadData(ConfigRule.DropOutCfg));
        yield return null;

        instance.cfgDic.Add(ConfigRule.Skill, instance.LoadData(ConfigRule.Skill));
        yield return null;

        instance.cfgDic.Add(ConfigRule.RamdomAct, instance.LoadData(ConfigRule.RamdomAct));
        yield return null;

        instance.cfgDic.Add(ConfigRule.DailyTask, instance.LoadData(ConfigRule.DailyTask));
        DailyTaskCfgHelper.instance.AnalysisConfig(ConfigRule.DailyTask);
        yield return null;

        instance.cfgDic.Add(ConfigRule.MonsterTask, instance.LoadData(ConfigRule.MonsterTask));
        MonsterTaskCfgHelper.instance.AnalysisConfig(ConfigRule.MonsterTask);
        yield return null;

        instance.cfgDic.Add(ConfigRule.WorkShop, instance.LoadData(ConfigRule.WorkShop));
        yield return null;

        // The Compound text is only stored here; CompoundCfgHelper's constructor is what passes
        // this name to AnalysisConfig.
        instance.cfgDic.Add(ConfigRule.Compound, instance.LoadData(ConfigRule.Compound));
        yield return null;

        instance.cfgDic.Add(ConfigRule.Hostel, instance.LoadData(ConfigRule.Hostel));
        yield return null;

        instance.cfgDic.Add(ConfigRule.WareHouse, instance.LoadData(ConfigRule.WareHouse));
        yield return null;

        instance.cfgDic.Add(ConfigRule.Ashram, instance.LoadData(ConfigRule.Ashram));
        yield return null;

        instance.cfgDic.Add(ConfigRule.CityMapCfg, instance.LoadData(ConfigRule.CityMapCfg));
        yield return null;

        instance.cfgDic.Add(ConfigRule.CaveTask, instance.LoadData(ConfigRule.CaveTask));
        CaveTaskCfgHelper.instance.AnalysisConfig(ConfigRule.CaveTask);
        yield return null;

        instance.cfgDic.Add(ConfigRule.EquipCfg, instance.LoadData(ConfigRule.EquipCfg));
        yield return null;

        instance.cfgDic.Add(ConfigRule.Transfer, instance.LoadData(ConfigRule.Transfer));
        yield return null;

        instance.cfgDic.Add(ConfigRule.Career, instance.LoadData(ConfigRule.Career));
        yield return null;

        instance.cfgDic.Add(ConfigRule.WorldBoss, instance.LoadData(ConfigRule.WorldBoss));
        WorldBossCfgHelper.instance.AnalysisConfig(ConfigRule.WorldBoss);
        yield return null;

        instance.cfgDic.Add(ConfigRule.DamageReward, instance.LoadData(ConfigRule.DamageReward));
        yield return null;

        instance.cfgDic.Add(ConfigRule.Damage, instance.LoadData(ConfigRule.Damage));
        DamageCfgHelper.instance.AnalysisConfig(ConfigRule.Damage);
        yield return null;

        instance.cfgDic.Add(ConfigRule.RandomName, instance.LoadData(ConfigRule.RandomName));
        yield return null;

        instance.cfgDic.Add(ConfigRule.Notice, instance.LoadData(ConfigRule.Notice));
        yield return null;

        instance.cfgDic.Add(ConfigRule.CumulativeOnline, instance.LoadData(ConfigRule.CumulativeOnline));
        CumulativeOnlineCfgHelper.instance.AnalysisConfig(ConfigRule.CumulativeOnline);
        yield return null;

        instance.cfgDic.Add(ConfigRule.DailySign, instance.LoadData(ConfigRule.DailySign));
        DailySignCfgHelper.instance.AnalysisConfig(ConfigRule.DailySign);
        yield return null;

        instance.cfgDic.Add(ConfigRule.SignNumReward, instance.LoadData(ConfigRule.SignNumReward));
        SignNumRewardCfgHelper.instance.AnalysisConfig(ConfigRule.SignNumReward);
        yield return null;

        instance.cfgDic.Add(ConfigRule.NoviceReward, instance.LoadData(ConfigRule.NoviceReward));
        NoviceRewardCfgHelper.instance.AnalysisConfig(ConfigRule.NoviceReward);
        yield return null;

        instance.cfgDic.Add(ConfigRule.TopUp, instance.LoadData(ConfigRule.TopUp));
        TopUpCfgHelper.instance.AnalysisConfig(ConfigRule.TopUp);
        yield return null;

        instance.cfgDic.Add(ConfigRule.TotalCost, instance.LoadData(ConfigRule.TotalCost));
        TotalCostCfgHelper.instance.AnalysisConfig(ConfigRule.TotalCost);
        yield return null;

        instance.cfgDic.Add(ConfigRule.ExchangeReward, instance.LoadData(ConfigRule.ExchangeReward));
        ExchangeRewardCfgHelper.instance.AnalysisConfig(ConfigRule.ExchangeReward);
        yield return null;

        instance.cfgDic.Add(ConfigRule.FestivalOne, instance.LoadData(ConfigRule.FestivalOne));
        yield return null;

        instance.cfgDic.Add(ConfigRule.FestivalTwo, instance.LoadData(ConfigRule.FestivalTwo));
        FestivalTwoCfgHelper.instance.AnalysisConfig(ConfigRule.FestivalTwo);
        yield return null;

        instance.cfgDic.Add(ConfigRule.Welfare, instance.LoadData(ConfigRule.Welfare));
        yield return null;

        instance.cfgDic.Add(ConfigRule.ModuleOpen, instance.LoadData(ConfigRule.ModuleOpen));
        yield return null;

        instance.cfgDic.Add(ConfigRule.Popup, instance.LoadData(ConfigRule.Popup));
        PopupCfgHelper.instance.AnalysisConfig(ConfigRule.Popup);
        yield return null;

        instance.cfgDic.Add(ConfigRule.Goto, instance.LoadData(ConfigRule.Goto));
        yield return null;

        instance.cfgDic.Add(ConfigRule.UseItem, instance.LoadData(ConfigRule.UseItem));
        yield return null;

        instance.cfgDic.Add(ConfigRule.CardSpeak, instance.LoadData(ConfigRule.CardSpeak));
        yield return null;

        instance.cfgDic.Add(ConfigRule.Tips, instance.LoadData(ConfigRule.Tips));
        yield return null;

        instance.cfgDic.Add(ConfigRule.AttrPlus, instance.LoadData(ConfigRule.AttrPlus));
        yield return null;

        instance.cfgDic.Add(ConfigRule.Country, instance.LoadData(ConfigRule.Country));
        yield return null;

        instance.cfgDic.Add(ConfigRule.CreateCity, instance.LoadData(ConfigRule.CreateCity));
        CreateCityCfgHelper.instance.AnalysisConfig(ConfigRule.CreateCity);
        yield return null;

        instance.cfgDic.Add(ConfigRule.City, instance.LoadData(ConfigRule.City));
        CityCfgHelper.instance.AnalysisConfig(ConfigRule.City);
        yield return null;

        instance.cfgDic.Add(ConfigRule.Build, instance.LoadData(ConfigRule.Build));
        yield return null;

        instance.cfgDic.Add(ConfigRule.CountryMap, instance.LoadData(ConfigRule.CountryMap));
        CountryMapCfgHelper.instance.AnalysisConfig(ConfigRule.CountryMap);
        yield return null;

        instance.cfgDic.Add(ConfigRule.SkillAttack, instance.LoadData(ConfigRule.SkillAttack));
        yield return null;

        instance.cfgDic.Add(ConfigRule.MapCamera, instance.LoadData(ConfigRule.MapCamera));
        yield return null;

        instance.cfgDic.Add(ConfigRule.Mercenary, instance.LoadData(ConfigRule.Mercenary));
        yield return null;

        instance.cfgDic.Add(ConfigRule.MercenaryReward, instance.LoadData(ConfigRule.MercenaryReward));
        yield return null;

        // Unity's implicit bool is false for a null or destroyed object, so the unload is skipped
        // when no bundle is held; Unload(true) also destroys objects loaded from it.
        if (instance.cfgBundle)
        {
            instance.cfgBundle.Unload(true);
        }

        // Raised last, so a reader that sees true knows every Add above has finished.
        instance.isRead = true;
    }

    /// <summary>
    /// Hands out a table's text once: the first call for a key returns the text and removes the
    /// entry.
    /// </summary>
    public string GetJson(string key)
    {
        if (cfgDic.ContainsKey(key))
        {
            string content = cfgDic[key];
            // Removing the entry means later calls for this key fall through to string.Empty, and
            // cfgDic no longer holds the text.
            cfgDic.Remove(key);
            return content;
        }
        // Unknown keys and keys already taken both give an empty string, never null.
        return string.Empty;
    }

    /// <summary>
    /// For example, with 60 ConfigRule fields the tenth table gives index 10 and value 10/60 ≈
    /// 0.167. The bar is then set to 0.167, and GetLoadConfig receives about 16.7.
    /// </summary>
    private string LoadData(string cfgName)
    {
        string content = LoadText(cfgName);
        index++;
        // The float casts matter: plain integer division would give 0 for every table before the
        // last.
        double value = (float)index / (float)totalNum;
        // The bar takes the 0–1 fraction, while the label text is built from the same value scaled
        // to a percentage.
        UILoadingLogic.UpdateProgressBarValue((float)value, InitLanguageUtil.GetLoadConfig(value * 100));
        return content;
    }

    private string LoadText(string path)
    {
        return AssetMgr.LoadConfig(path);
    }

    /// <summary>
    /// Public direct read that skips both cfgDic and the progress bar, so each call fetches the
    /// text again.
    /// </summary>
    public string LoadConfig(string path)
    {
        return LoadText(path);
    }
}
