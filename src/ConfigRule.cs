/*=====================================================
Description:配置表名字规则
 *=====================================================*/
public class ConfigRule
{
    /// <summary>
    /// Each value is used as written, as the cfgDic key and as the name passed to
    /// AssetMgr.LoadConfig, so it must match the stored table's name exactly.
    /// </summary>
    public static string WorldCfg = "WorldConfig";
    public static string ItemCfg = "ItemConfig";
    public static string EquipCfg = "EquipConfig";
    /// <summary>
    /// The three language tables are loaded separately but all go to LanguageCfgHelper.
    /// </summary>
    public static string LanguageErrorCfg = "LanguageConfig_Error";
    public static string LanguageUICfg = "LanguageConfig_UI";
    public static string LanguageNameDesc = "LanguageConfig_NameNDes";
    public static string LanguageTypeCfg = "LanguageTypeConfig";
    public static string HeadIcon = "HeadIconConfig";
    public static string PlatformCfg = "PlatformConfig";
    public static string CityMapCfg = "CityMapConfig";
    /// <summary>
    /// RewardCfgHelper's constructor reads this name, but ConfigMgr.Init has no step that loads it.
    /// </summary>
    public static string RewardCfg = "RewardConfig";

    /// <summary>
    /// The value differs from the field name; lookups use the value, not the field name.
    /// </summary>
    public static string DropOutCfg = "DropConfig";

    /// <summary>
    /// This value ends in "Setting" rather than "Config", so renaming it by that pattern would
    /// break the lookup.
    /// </summary>
    public static string BuyCount = "BuyCountSetting";

    public static string Card = "CardConfig";
    public static string CardExp = "CardExpConfig";
    public static string Skill = "SkillConfig";
    public static string Buff = "BuffConfig";
    public static string Transfer = "TransferConfig";
    public static string Career = "CareerConfig";
    public static string SkillAttack = "SkillAttackConfig";

    public static string OnHook = "OnHookConfig";
    public static string MapPos = "MapPosConfig";
    public static string Monster = "MonsterConfig";
    public static string Palace = "PalaceConfig";

    /// <summary>
    /// The value starts with a lowercase letter, unlike the field; keep its case as written.
    /// </summary>
    public static string Hostel = "hostelConfig";
    public static string WorkShop = "WorkShopConfig";
    public static string Ashram = "AshramConfig";
    public static string WareHouse = "WareHouseConfig";

    public static string Order = "OrderConfig";

    public static string Shop = "ShopConfig";

    public static string TreasureBox = "TreasureBoxConfig";
    public static string TreasureType = "TreasureTypeConfig";

    /// <summary>
    /// DailyTask, MonsterTask and CaveTask carry no "Config" suffix in their values.
    /// </summary>
    public static string DailyTask = "DailyTask";
    /// <summary>
    /// The field name and the value are spelled differently; code refers to the field, and the load
    /// uses the value.
    /// </summary>
    public static string RamdomAct = "RandomActivityConfig";
    public static string MonsterTask = "MonsterTask";
    public static string CaveTask = "CaveTask";

    /// <summary>
    /// ConfigMgr.Init stores this table's text, and CompoundCfgHelper is what hands it to
    /// AnalysisConfig.
    /// </summary>
    public static string Compound = "CompoundConfig";

    public static string Notice = "NoticeConfig";

    public static string WorldBoss = "WorldBossConfig";

    public static string DamageReward = "DamageRewardConfig";
    public static string Damage = "DamageConfig";

    public static string RandomName = "RandomNameConfig";

    public static string Welfare = "WelfareConfig";
    public static string CumulativeOnline = "CumulativeOnlineConfig";
    public static string DailySign = "DailySignConfig";
    public static string SignNumReward = "SignNumRewardConfig";
    public static string NoviceReward = "NoviceRewardConfig";
    public static string TopUp = "TopUpConfig";
    public static string TotalCost = "TotalCostConfig";
    public static string ExchangeReward = "ExchangeRewardConfig";

    public static string FestivalOne = "FestivalOneConfig";
    public static string FestivalTwo = "FestivalTwoConfig";

    public static string ModuleOpen = "ModuleOpenConfig";
    public static string Popup = "PopupConfig";
    public static string CardSpeak = "CardSpeakConfig";
    public static string Goto = "GotoConfig";

    public static string UseItem = "UseItemConfig";

    public static string Tips = "TipsConfig";

    public static string AttrPlus = "AttrPlusConfig";

    /// <summary>
    /// These fields are static but not readonly, so assigning one at runtime changes which table
    /// Init and the helpers load.
    /// </summary>
    public static string Country  = "CountryConfig";
    public static string CreateCity = "CreateCityConfig";
    public static string City = "CityConfig";
    public static string Build = "BuildConfig";
    public static string CountryMap = "CountryMapConfig";
    public static string MapCamera = "MapCameraConfig";

    /// <summary>
    /// ConfigMgr.Init loads both mercenary tables but only stores their text; it calls neither
    /// helper.
    /// </summary>
    public static string Mercenary = "MercenaryConfig";
    public static string MercenaryReward = "MercenaryRewardConfig";
}
