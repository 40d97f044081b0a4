/// <summary>
/// Gathers the game's independent integer enumerations: per-module command codes, network module
/// numbers, result codes, message identifiers, and UI and gameplay categories. They share no state
/// and call nothing. Every value is written out, so reordering members changes nothing, but
/// renumbering one changes what an int cast produces or parses back to. The *Cmd enums keep most
/// commands at low numbers and use a separate band from 10000 up, and every member whose name
/// starts with PUSH_ sits in that band. Several enums start at 1, so their default value 0 names no
/// member.
/// </summary>
public enum AshramCmd
{
    GET_EXP = 3,
    GET_ASHRAM_INFO = 4,
    INITLOAD = 10000,
}

/// <summary>
/// There are only four codes: 1 and 2 in the low range, and 10001 and 10002 in the high band.
/// Unlike AshramCmd, there is no 10000.
/// </summary>
public enum BuildingCmd
{
    BUILDING_UPGRADE = 1,
    UPGRADE_NOW = 2,
    UPGRAGE_FINISH = 10001,
    PUSH_CITY_MAP = 10002,
}

/// <summary>
/// Numbered 1 to 5, so default(BuildingType), which is 0, names no member and ToString gives "0".
/// </summary>
public enum BuildingType
{
    Palace = 1,
    Ashram = 2,
    WorkShop = 3,
    Hoste = 4,
    WareHouser = 5,
}

/// <summary>
/// Ten attributes numbered 1 to 10 with no gaps; 0 is unnamed.
/// </summary>
public enum CardAttributeType
{
    HP = 1,
    Atk = 2,
    MP = 3,
    Defense = 4,
    Physique = 5,
    Solid = 6,
    Power = 7,
    Magic = 8,
    Deft = 9,
    Lucky = 10,
}

/// <summary>
/// Role is 0 here but 1 in CardType, so casting CardRule.Role to CardType gives an unnamed 0 rather
/// than CardType.Role.
/// </summary>
public enum CardRule
{
    Role = 0,
    Pokedex = 1,
}

public enum CardSpeakType
{
    HpNotEnough = 1,
    KillMonster = 2,
    UseSkill = 3,
}

/// <summary>
/// None is 0, so a field that is never set reads as None.
/// </summary>
public enum CardState
{
    None = 0,
    MonsterTask = 1,
    CaveTask = 2,
    Dead = 3,
    Mercenary = 4,
}

public enum CardType
{
    Role = 1,
    Monster = 2,
}

/// <summary>
/// There is one low command, REQUEST_BATTLE = 1, and the four pushes fill 10001 to 10004 in order.
/// </summary>
public enum CaveBattleCmd
{
    REQUEST_BATTLE = 1,
    PUSH_INIT_BATTLE = 10001,
    PUSH_BATTLE_RESULT = 10002,
    PUSH_CARD_DEAD = 10003,
    PUSH_MONSTER_DEAD = 10004,
}

/// <summary>
/// World and Country share 0 and 1 with UIChannelType, but 2 is System here and All there, so
/// casting ChannelType.System gives UIChannelType.All.
/// </summary>
public enum ChannelType
{
    World = 0,
    Country = 1,
    System = 2,
    Union = 3,
}

/// <summary>
/// Declares no members, so every value, including the default 0, is unnamed and prints as its
/// number.
/// </summary>
public enum CityType
{
}

public enum Condition
{
    MainCityLevel = 1,
    Diamonds = 2,
}

public enum CumulativeType
{
    TopUp = 1,
    Cost = 2,
}

public enum EAccountCmd
{
    Login = 1,
    BIND_ACCOUNT = 2,
    BIND_QUESTION = 3,
    CHANG_PASSWORD = 4,
    LOGIN_OUT = 5,
    SET_LANGUAGE = 6,
}

/// <summary>
/// A single member, Write = 1; 0 and every other number are unnamed.
/// </summary>
public enum EItemQuality
{
    Write = 1,
}

/// <summary>
/// Food = 1 and Crystal = 2 match EUIGoodsType, whose 0 is All rather than Currency, so casting
/// EItemType.Currency to EUIGoodsType gives All.
/// </summary>
public enum EItemType
{
    Currency = 0,
    Food = 1,
    Crystal = 2,
    Equip = 3,
}

/// <summary>
/// Values run from None = 0 to Selected_Hire_Time = 193 in steps of one. Every number in that range
/// is taken, so a new member needs an unused number such as 194.
/// </summary>
public enum EMessage
{
    None = 0,
    Gold_Refresh = 1,
    Diamonds_Refresh = 2,
    Honor_Refresh = 3,
    Exp_Refresh = 4,
    Popularity_Refresh = 5,
    VIPExp_Refresh = 6,
    Level_Refresh = 7,
    VIPLevel_Refresh = 8,
    Game_Connect_Update = 9,
    Update_Log_Finish = 10,
    Login_Set_Server_Name = 11,
    Login_Close_Server_List = 12,
    Login_Account_Success = 13,
    Loading_Set_Value = 14,
    Loading_Map_Set_Value = 15,
    Battle_Back_Main_City = 16,
    Back_Main_City = 17,
    Leave_Main_City = 18,
    Back_My_City = 19,
    Leave_My_City = 20,
    UICamera_Click = 21,
    Map_Change = 22,
    BuidingData_Set = 23,
    MapData_Set = 24,
    MainCity_OnActorClick = 25,
    MainCity_OnGetEventReward = 26,
    MainCity_OnActorSelect = 27,
    City_OnSceneClick = 28,
    Hide_BuyGif_Icon = 29,
    Get_DisActRam_Data = 30,
    Change_FirstTopup = 31,
    ShowCard_FirstTopup = 32,
    Shop_Free_Time_Change = 33,
    Refresh_Shop_Tap = 34,
    Buy_Refresh_Shop = 35,
    Apple_Init_SDK = 36,
    Apple_Login = 37,
    Apple_Login_In_Result = 38,
    Apple_Login_Success = 39,
    Apple_Pay = 40,
    Apple_Pay_Result = 41,
    Open_View = 42,
    Hide_View = 43,
    Destroy_View = 44,
    Bag_Item_Use_Success = 45,
    Bag_Item_Sell_Success = 46,
    Bag_List_Refresh = 47,
    Bag_Count_Refresh = 48,
    Bag_Get_Succes = 49,
    Setting_ChangeIcon = 50,
    Setting_ChangeName = 51,
    Language_OnChange = 52,
    PlayVo_OnBindID = 53,
    Setting_AccountQuestion = 54,
    Player_Level_Change = 55,
    Player_CountryId_Change = 56,
    Player_CityIndex_Change = 57,
    Player_DeFenCity_Change = 58,
    Card_List_Refresh = 59,
    Card_Change = 60,
    Card_BackHome = 61,
    Card_Cultivate = 62,
    Card_LevelUp_Temp = 63,
    Card_LevelUp_Need = 64,
    Card_Item_OnClick = 65,
    Card_Item_OnSelect = 66,
    Card_Transfer_Success = 67,
    Card_Rest = 68,
    Card_Rest_Push = 69,
    Card_Equip_Rest = 70,
    Card_Name_Change = 71,
    EMail_Add_Mail = 72,
    EMail_Refresh_List = 73,
    EMail_Read_Success = 74,
    EMail_GetItem_Success = 75,
    Protect_SetTeam = 76,
    MonstaerTask_SetTeam = 77,
    BattleTeam_Recheck = 78,
    TempTeam_Set = 79,
    Battle_Change_Hp = 80,
    Battle_Add_Actor = 81,
    Battle_Remove_Actor = 82,
    Battle_Add_Damage = 83,
    Battle_Hide_Actor = 84,
    Battle_Card_Speak = 85,
    Rank_Data_Update = 86,
    Task_Add_Daily = 87,
    Task_Refresh = 88,
    Task_MonsterList_Refresh = 89,
    Task_Finsh_Refresh = 90,
    Task_RefrshItem = 91,
    Task_Monster_OnTake = 92,
    Task_FightFinished = 93,
    Task_OnStart = 94,
    Bag_foodNumChange = 95,
    Bag_CompoundFinished = 96,
    Bag_Item_OnClick = 97,
    Bag_Item_OnSelect = 98,
    Bag_Item_Cfg_OnSelect = 99,
    Building_Refresh = 100,
    Building_TimeChange = 101,
    Building_Chanege = 102,
    Building_Tips_Change = 103,
    Building_Rest = 104,
    Building_Jindu_Change = 105,
    Building_Can_Show = 106,
    Building_Hide_Tips = 107,
    Building_Fx_Dazao = 108,
    Locke_Level_Refresh = 109,
    CaveMission_CreateCard = 110,
    CaveMission_Card_Dead = 111,
    CaveMission_Monster_Dead = 112,
    CaveMission_Finished = 113,
    CaveMission_CreateFlag = 114,
    PVP_OnMatchPlayer_Start = 115,
    PVP_OnMatchPlayer_Success = 116,
    CreatePKActor = 117,
    PKOnFight = 118,
    PKLogic_Refresh = 119,
    PVP_Match_End = 120,
    PvP_Find_Again = 121,
    InspectShop = 122,
    MainShopMackChange = 123,
    BoxShopMarkChange = 124,
    InspectTask = 125,
    DailyTaskMarkChange = 126,
    CommonTaskMarkChange = 127,
    MainDailyTaskChange = 128,
    InspectMonsterTask = 129,
    MainMonsterMarkChange = 130,
    InspectMail = 131,
    MainMailMarkChange = 132,
    RedPoint_Welfare = 133,
    /// <summary>
    /// From RedPoint_Online through Redpoint_Pk_Logic, each name is followed by its _Check twin one
    /// higher; for example, RedPoint_Sign is 136 and RedPoint_Sign_Check is 137.
    /// </summary>
    RedPoint_Online = 134,
    RedPoint_Online_Check = 135,
    RedPoint_Sign = 136,
    RedPoint_Sign_Check = 137,
    RedPoint_Card = 138,
    RedPoint_Card_Check = 139,
    RedPoint_TotalTopup = 140,
    RedPoint_TotalTopup_Check = 141,
    RedPoint_TotalCost = 142,
    RedPoint_TotalCost_Check = 143,
    RedPoint_Seven = 144,
    RedPoint_Seven_Check = 145,
    RedPoint_One = 146,
    RedPoint_One_Check = 147,
    Redpoint_Pk_Logic = 148,
    Redpoint_Pk_Logic_Check = 149,
    Chat_Add = 150,
    Chat_Open = 151,
    Chat_Hide = 152,
    WorldBossOpen = 153,
    WorldBossClose = 154,
    WorldBossHpChange = 155,
    WorldBossCDTimeChange = 156,
    WorldBoss_PlayReport = 157,
    Hook_Kill_Monster = 158,
    Create_Guaji_Reward = 159,
    Change_Reward_Position = 160,
    When_Group_Get = 161,
    Refresh_Online = 162,
    Refresh_Online_Item = 163,
    Refresh_Sign = 164,
    Refresh_Card = 165,
    Refresh_Novice = 166,
    Refresh_Cumulative = 167,
    Refresh_Festival_One = 168,
    Refresh_Festival_One_Get = 169,
    Refresh_Festival_Two = 170,
    Refresh_Welfare_Panel = 171,
    Refresh_Popup = 172,
    Refresh_My_Country = 173,
    Refresh_My_CityInfo = 174,
    Create_City_OnClick = 175,
    Country_OnDragMap = 176,
    Refresh_Att_Item = 177,
    Refresh_My_State = 178,
    Country_OpenMenu = 179,
    Country_MapOnDrag = 180,
    Country_MapOnDragOver = 181,
    Country_OnCreateCity = 182,
    Country_OnCityChange = 183,
    Country_OnAttack = 184,
    Country_OnWithDraw = 185,
    Country_OnGarrison = 186,
    Country_OnFight = 187,
    Country_OnDestory = 188,
    City_Chose_Change = 189,
    Country_CardOnKill = 190,
    Country_OnCreateMyGroup = 191,
    Country_EnemyOnKill = 192,
    Selected_Hire_Time = 193,
}

/// <summary>
/// Module numbers 1 to 25 run without gaps. DBSERVER = 999 and LOGINSERVER = 9999 sit far outside
/// that range, so anything iterating 1 to 25 leaves them out.
/// </summary>
public enum ENetModule
{
    DBSERVER = 999,
    LOGINSERVER = 9999,
    ACCOUNT = 1,
    ROLE = 2,
    GOOD = 3,
    TASK = 4,
    PALACE = 5,
    CARD = 6,
    EQUIPMENT = 7,
    EMAIL = 8,
    BATTLE = 9,
    RANK = 10,
    SHOP = 11,
    HOSTEL = 12,
    WORKSHOP = 13,
    ASHRAM = 14,
    CHAT = 15,
    WORLDBOSS = 16,
    ACTIVITY = 17,
    MONSTERTASKBATTLE = 18,
    CAVEBATTLE = 19,
    PVP = 20,
    BUILDING = 21,
    WELFARE = 22,
    COUNTRY = 23,
    COUNTRYBATTLE = 24,
    MERCENARY = 25,
}

/// <summary>
/// Weight is 0, so it is the default.
/// </summary>
public enum EProbabilityType
{
    Weight = 0,
    Probability = 1,
}

public enum ERankCmd
{
    GET_RANK_INFO = 1,
}

/// <summary>
/// success is 0 and every other member is non-zero, so a zero test separates them. Codes cluster by
/// hundreds: 2–16, 111–121, 211–215, 501–509, 541–562, 601–602, 642–677, 701–705, 801–804, 901–907,
/// 1601–1609, 1801–1804, 2001–2003 and 2201–2213, plus lone 1101, 1201, 1401, 1701 and 1901. In
/// several clusters the leading digits equal a matching ENetModule value, such as 801–804 for email
/// and EMAIL = 8. Source order is not numeric order: 671 and 672 follow 677.
/// </summary>
public enum EResultCode
{
    success = 0,
    error_card_id = 2,
    error_item_not_enough = 3,
    error_gold_not_enough = 4,
    error_goods_not_exist = 5,
    error_config_database = 6,
    error_player_not_find = 7,
    error_player_is_yourself = 8,
    error_dimand_not_enough = 9,
    error_player_lv_not_enough = 10,
    error_player_vip_not_enough = 11,
    error_player_chonglian_failure = 12,
    error_serverdata_error = 13,
    error_order_id = 14,
    error_charge_failure = 15,
    error_charge_timeout = 16,
    error_login_timeout = 111,
    error_password_mismatch = 112,
    error_database = 113,
    error_invalid_username_or_password = 114,
    error_forbidden_account = 115,
    error_account_has_binded = 116,
    error_account_name_exsit = 117,
    error_account_has_been_bound = 118,
    error_invalid_question_or_answer = 119,
    error_invalid_password = 120,
    error_icon_cardid = 121,
    error_name_invalid = 211,
    error_name_conflict = 212,
    error_max_players = 213,
    error_addpower_cd = 214,
    error_max_addpower_num = 215,
    error_not_item = 642,
    error_card_cant_get_exp = 644,
    error_advance_card_id = 651,
    error_card_cant_advance = 652,
    error_card_lv = 653,
    card_advance_max = 654,
    error_transfer_id = 655,
    error_card_max_star = 662,
    error_skill_max_level = 663,
    error_skill_point_not_enough = 664,
    error_skill_up_data = 665,
    error_skill_upgradeType = 666,
    error_skill_type = 667,
    error_skill_advance_target = 668,
    error_skill_advance_type = 669,
    error_card_not_fragment = 670,
    error_card_target = 673,
    error_skill_not_open = 674,
    error_has_same_card = 675,
    error_cannot_buy_skillPoint = 676,
    error_skill_num_is_max = 677,
    error_data_id = 671,
    error_not_match_condition = 672,
    error_meet_not_enough = 673,
    error_goods_can_not_use = 541,
    error_goods_can_not_sell = 545,
    error_goods_id = 561,
    error_goods_can_not_compound = 562,
    error_level_is_max = 501,
    error_honor_is_not_enough = 502,
    error_is_upgrading = 503,
    error_not_num = 504,
    error_level_is_too_samll = 505,
    error_not_in_upgrading = 506,
    error_not_had_map = 507,
    error_cannot_switch = 508,
    error_map_id = 509,
    error_card_type = 601,
    error_card_not_dead = 602,
    error_card_equip_not_on = 701,
    error_card_equip_isnot = 702,
    error_card_equip_has_on = 703,
    error_equip_position = 704,
    error_card_slot_has_equip = 705,
    error_email_is_not_exist = 801,
    error_email_is_read = 802,
    error_email_is_getItem = 803,
    error_email_item_not_get = 804,
    error_monster_id = 901,
    error_battle_card_num = 902,
    error_card_is_reviving = 903,
    error_card_is_task = 904,
    error_not_monster = 905,
    error_time_is_not = 907,
    error_not_gold = 1101,
    error_not_exp = 1201,
    error_player_not_online = 1401,
    error_task_taskid = 1601,
    error_task_status = 1602,
    error_task_time_end = 1603,
    error_task_card_in_battle = 1604,
    error_task_gold_not_enogh = 1605,
    error_task_onbattle_num = 1606,
    error_battle_boss_cd = 1607,
    error_boss_has_leave = 1608,
    error_has_same_battle = 1609,
    error_frist_charge_status = 1701,
    error_not_find_batter = 1801,
    error_not_battlecd = 1802,
    error_cannot_attack = 1803,
    error_cannot_useskill = 1804,
    error_not_arrivals = 1901,
    error_honor_not_enough = 2001,
    error_has_no_target = 2002,
    error_is_not_enemy = 2003,
    error_online_times = 2201,
    error_is_signed = 2202,
    error_cannot_buqian = 2203,
    error_is_got_online = 2204,
    error_monthcard_already_get = 2205,
    error_not_buy_month_card = 2206,
    error_sign_num_not_enough = 2207,
    error_got_novice_reward = 2208,
    error_is_got_reward = 2209,
    error_recharge_not_enough = 2210,
    error_activity_not_open = 2211,
    error_consume_not_enough = 2212,
    error_is_bought = 2213,
}

/// <summary>
/// Members are out of numeric order: CHANGE_CITY_MAP = 5 is listed after 6 and 7, and 9 is unused.
/// </summary>
public enum ERoleCmd
{
    CREATE_PLAYER = 1,
    PING = 2,
    ENTER_MAIN_SCENE = 3,
    NOTIFY_LOGIN_UDLINE = 4,
    CHONG_LIAN = 6,
    CHARGE_CHECK = 7,
    CHANGE_CITY_MAP = 5,
    CHANGE_PLAYER_NAME = 8,
    ROLE_PARAM_CHANGE = 10001,
}

public enum ESex
{
    Man = 0,
    Woman = 1,
}

public enum EShopCmd
{
    OPEN_TREASURE = 1,
    BUG_ITEM = 2,
    GET_SHOP_INFO = 3,
    REFRESH_SHOP = 4,
}

public enum EUIGoodsType
{
    All = 0,
    Food = 1,
    Crystal = 2,
}

public enum EmailCmd
{
    EMAIL_READ = 1,
    EMAIL_GET_ITEM = 2,
    EMAIL_DELETE = 3,
    GET_EMAIL_LIST = 4,
    PUSH_ADD_EMAIL = 10001,
    PUSH_REMOVE_EMAIL = 10002,
}

public enum FirstTopupCmd
{
    GET_ACTIIVITY_INFO = 1,
    Get_Gift = 2,
    FIRST_CHARGE_STATUS = 3,
    GET_FIRST_CHARGE_REWARD = 4,
}

public enum FlagType
{
    Cave = 0,
    MonsterTask = 1,
}

/// <summary>
/// UNKNOW is 0 here while ESex makes 0 Man, so casting ESex.Woman (1) to Gender gives MALE.
/// </summary>
public enum Gender
{
    UNKNOW = 0,
    MALE = 1,
    FEMALE = 2,
}

/// <summary>
/// The low codes skip 2, 3 and 7, and the high band holds 10001 to 10003.
/// </summary>
public enum GoodsCmd
{
    GET_GOOD_LSIT = 1,
    USE_GOOD = 4,
    SELL_GOOD = 5,
    COMPOUND_GOOD = 6,
    BUY_PACKAGE = 8,
    COMPOUND_CRYSTAL = 9,
    ADD_GOOD = 10001,
    DELETE_GOOD = 10002,
    CHANGE_NUM = 10003,
}

public enum HireCorpsCmd
{
    GET_MERCENARY_INFO = 1,
    GET_MERCENARY_REWARD = 2,
    BATTLE_MERCENARY = 3,
    AUTO_CONTINUATION = 4,
    PUSH_MERCENARY_REWARD = 10001,
}

public enum LoginType
{
    None = 0,
    Visitor = 1,
    Facebook = 2,
    Accounts = 3,
}

/// <summary>
/// Numbered 1 to 21 without gaps; 0 is unnamed.
/// </summary>
public enum ModuleType
{
    Bag = 1,
    Food = 2,
    Shop = 3,
    Chest = 4,
    Topup = 5,
    Rank = 6,
    Dekaron = 7,
    Task_Daily = 8,
    Task_Normal = 9,
    World_Boss = 10,
    Card = 11,
    Card_Feed = 12,
    Card_Equip = 13,
    Card_Skill = 14,
    Task_Monster = 15,
    Welfare = 16,
    Role = 17,
    Crystal = 18,
    Bag_Crystal = 19,
    UI_Main_GuildBtn = 20,
    UI_Main_HireCorpsBtn = 21,
}

/// <summary>
/// Gold is 1 here as in SourceNumType, but 2 is Diamonds here and EXP there, so casting
/// SourceNumType.EXP gives MoneyType.Diamonds, not TeamExp (4).
/// </summary>
public enum MoneyType
{
    Gold = 1,
    Diamonds = 2,
    Honor = 3,
    TeamExp = 4,
    Popularity = 5,
    VIPExp = 6,
}

public enum MonsterTaskBattleCmd
{
    REQUEST_BATTLE = 1,
    START_ATTACK = 2,
    PUSH_INIT_BATTLE = 10001,
}

/// <summary>
/// None is -1, so default(MonsterType) is Hook (0), not None. A field must be set to None
/// explicitly to read as None.
/// </summary>
public enum MonsterType
{
    None = -1,
    Hook = 0,
    Mission = 1,
    MissionBoss = 2,
    WorldBoss = 3,
}

public enum NetAddressType
{
    Intranet = 0,
    iOS_internet = 1,
    Android_internet = 2,
    Taptap = 3,
}

/// <summary>
/// Open is 0, so an unset value reads as Open.
/// </summary>
public enum OpenFlag
{
    Open = 0,
    Low_Level = 1,
    Low_Popularity = 2,
}

/// <summary>
/// Close is 0 and therefore the default. UISettingSwitchType makes 0 Open instead, so casting
/// OpenType.Close to it gives Open.
/// </summary>
public enum OpenType
{
    Close = 0,
    Open = 1,
    World = 2,
}

/// <summary>
/// Uses the same numbers as SiteType, 1 and 2, with Activity = 2 in both.
/// </summary>
public enum OrderType
{
    Recharge = 1,
    Activity = 2,
}

/// <summary>
/// Only 21 and 40 are named at the top end, so any value from 22 to 39 is unnamed and prints as its
/// number. Values 6 to 9 and 16 to 19 are unused.
/// </summary>
public enum PosType
{
    Hook = 0,
    MainCity = 1,
    Hotel = 2,
    Workshop = 3,
    Dojo = 4,
    Warehouse = 5,
    Task_Many = 10,
    Task_Boss = 11,
    Task_Find = 12,
    WorldBoss_MyPoint = 13,
    WorldBoss_BossPoint = 14,
    PKAttackPoint = 15,
    CountryAttck = 20,
    CountryDefenseFirst = 21,
    CountryDefenseLast = 40,
}

/// <summary>
/// The low codes run 1 to 19 except 16, and three high-band members follow at 10001 to 10003.
/// </summary>
public enum PrincipalityCmd
{
    ENTER_COUNTRY = 1,
    GET_COUNTRY_INFO = 2,
    ENTER_BIG_MAP = 3,
    EXIT_COUNTRY = 4,
    CREATE_CITY = 5,
    GET_CITY_INFO = 6,
    CALL_ATK_CITY = 7,
    GARRISON_CITY = 8,
    WITHDRAW_CITY = 9,
    LEAVE_BIG_MAP = 10,
    GET_GARRISON_REWARD = 11,
    ASSISTS = 12,
    DISBAND = 13,
    BUILD_CITY = 14,
    DRAG_MAP = 15,
    PLAY_RANKS = 17,
    CHECK_RANKS = 18,
    PLAY_CITY = 19,
    PUSH_CITY_CHANGE = 10001,
    PUSH_PLAY_RANKS = 10002,
    CREATE_DESTROY_CITY = 10003,
}

public enum RestrictionType
{
    CantMove = 1,
    CantAttack = 2,
    CantSkill = 3,
    CantEva = 4,
}

public enum SendType
{
    Use = 0,
    Sell = 1,
}

public enum ShopGroupTap
{
    shop = 0,
    box = 1,
    topup = 2,
}

public enum SiteType
{
    Topup = 1,
    Activity = 2,
}

public enum SourceNumType
{
    Gold = 1,
    EXP = 2,
}

public enum TargetType
{
    Enemy = 0,
    Self = 1,
}

/// <summary>
/// Five low codes at 1 to 5 and five high-band codes at 10001 to 10005.
/// </summary>
public enum TaskCmd
{
    GET_TASK_LIST = 1,
    GET_TASK_REWARD = 2,
    GET_MONSTER_TASK = 3,
    GET_CAVE_TASK_LIST = 4,
    GET_MONSTER_TASK_REWARD = 5,
    PUSH_TASK_FINISH = 10001,
    PUSH_TASK_VALUE = 10002,
    PUSH_MONSTER_TASK_RESULT = 10003,
    PUSH_CAVE_TASK_RESULT = 10004,
    PUSH_ADD_MONSTER_TASK = 10005,
}

public enum TaskGroupTap
{
    daily = 0,
    common = 1,
}

/// <summary>
/// NextStep = 0 is the default.
/// </summary>
public enum TriggerType
{
    NextStep = 0,
    Popularity = 1,
    BuildingLv = 2,
    FinishedTask = 3,
    TakeTask = 4,
    FirstTime = 5,
}

public enum UIAccountCreatePanelType
{
    CreateAccount = 0,
    Bind = 1,
}

/// <summary>
/// The low codes skip 2, 3 and 6.
/// </summary>
public enum UICardCmd
{
    GET_CARD = 1,
    UPGRADE_CARD = 4,
    CARD_TRANSFER = 5,
    CARD_CONTRACT = 7,
    BUY_ROLE_PACKAGE = 8,
    CULTIVATE_CARD = 9,
    IMMEDIATE_RESURRECTION = 10,
    ON_EQUIP = 11,
    DECOMPOSE_CARD = 12,
    UP_CRYSTAL = 13,
    DOWN_CRYSTAL = 14,
    CHANGE_NAME = 15,
    DELETE_SKILL = 16,
    SYN_CARDINFO = 10001,
    ADD_CARD = 10002,
    DELETE_CARD = 10003,
}

/// <summary>
/// Data = 1 is declared first, but Upgrade = 0 is the default. Enum.GetValues lists Upgrade first
/// because it orders by value.
/// </summary>
public enum UICardMessageTap
{
    Data = 1,
    Upgrade = 0,
    Equip = 2,
    Skill = 3,
    Crystal = 4,
}

/// <summary>
/// Role = 1 and Monster = 2 match CardType, with All = 0 added as the default, so casting a
/// CardType to UICardTapRule keeps its name.
/// </summary>
public enum UICardTapRule
{
    All = 0,
    Role = 1,
    Monster = 2,
}

public enum UICardType
{
    Month = 1,
    Super = 2,
}

public enum UIChangeNameType
{
    Player = 0,
    Card = 1,
}

public enum UIChannelType
{
    World = 0,
    Country = 1,
    All = 2,
}

public enum UIChatCmd
{
    Chat = 1,
    GET_CHAT_LIST = 2,
}

public enum UICountryBattleCmd
{
    BATTLE = 1,
    TO_BATTLE = 2,
    PUSH_BATTLE = 10001,
    PUSH_BATTLE_RESULT = 10002,
    PUSH_INIT_BATTLE = 10003,
}

public enum UIMainCityCmd
{
    UPGRADE = 1,
    SWITCH_CITY_MAP = 2,
    UPGRADE_NOW = 3,
    GET_BUILDING_INFO = 4,
    BUY_CITY_MAP = 5,
    GET_MAP_INFO = 6,
    BACK_TO_MAIN_CITY = 7,
    GET_EVENT_REWARD = 8,
    PUSH_UPGRADE_FINISH = 10001,
    PUSH_OFFLINE_REWARD = 10002,
}

public enum UISettingSwitchType
{
    Open = 0,
    Close = 1,
}

public enum UISettingType
{
    user = 0,
    system = 1,
}

public enum UIWelfareType
{
    Online = 0,
    Sign = 1,
    BuyCard = 2,
    Tapup = 3,
    Cost = 4,
    Seven = 5,
    Active1 = 6,
    Active2 = 7,
}

/// <summary>
/// Declared from High to Low, but the values rise with the names, so numerically High &gt; Medium
/// &gt; Low and Low = 0 is the default.
/// </summary>
public enum WaterQuality
{
    High = 2,
    Medium = 1,
    Low = 0,
}

/// <summary>
/// The low codes run 1 to 17 without gaps, and there is one high-band member, 10001.
/// </summary>
public enum WelfareCmd
{
    GET_ONLINE_REWARD = 1,
    GET_ONLINE_INFO = 2,
    GET_SIGN = 3,
    GET_TOP_UP_INFO = 4,
    GET_CUMULATIVE_REWARD = 5,
    GET_NOVICE_REWARD = 6,
    GET_NOVICE_INFO = 7,
    GET_CARD_INFO = 8,
    GET_CARD_REWARD = 9,
    GET_FESTIVAL_ONE_INFO = 10,
    GET_FESTIVAL_TWO_INFO = 11,
    ALL_ACTIVITY_STATE = 12,
    EXCHANGE_FESTIVAL_ONE_REWARD = 13,
    BUY_FESTIVAL_TWO_GIFT = 14,
    GET_SIGN_INFO = 15,
    BUQIAN = 16,
    GET_TOTAL_QIANDAO_REWARD = 17,
    PUSH_ACTIVITY_END = 10001,
}

/// <summary>
/// Uses the same numbers as AshramCmd: 3, 4 and INITLOAD = 10000, with 1 and 2 unused.
/// </summary>
public enum WorkShopCmd
{
    GET_GOLD = 3,
    GET_WORKSHOP_INFO = 4,
    INITLOAD = 10000,
}

/// <summary>
/// The high band starts at 10002; 10001 is unused.
/// </summary>
public enum WorldBossCmd
{
    GET_DAMAGE_RANK = 1,
    GET_BOSS_INFO = 2,
    REQUEST_BATTLE = 3,
    TO_BATTLE = 4,
    CLEAR_CD = 5,
    REQUEST_BOSS_HP = 6,
    PUSH_BOSS_CLOSE = 10002,
    PUSH_BOSS_CALLED = 10003,
    PUSH_BATTLE_END_BOSS = 10004,
    PUSH_INIT_BATTLE = 10005,
    PUSH_BATTLE = 10006,
}
