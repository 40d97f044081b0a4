/*
 * Declares the UI layer's enums: panel identifiers, panel background modes and panel types. They
 * hold no state. EPanelID runs from 0 to 77 without gaps, so a new panel needs 78 or higher, and
 * Invaild = 0 is what any unset panel id reads as.
 */
namespace UIFramework
{
    public enum EPanelID
    {
        Invaild = 0,
        Waiting = 1,
        PanelWaiting = 2,
        Loading = 3,
        LoginServer = 4,
        LoginNotice = 5,
        LoginAccount = 6,
        MainCity = 7,
        MainTopBar = 8,
        Bag = 9,
        CompoundFinished = 10,
        Dialog = 11,
        OneBtnDialog = 12,
        LabDialog = 13,
        Setting = 14,
        CreateRole = 15,
        SelectLanguage = 16,
        CreateAccount = 17,
        AccountQuestion = 18,
        AccountChangePwd = 19,
        CardList = 20,
        Card = 21,
        Card_UseItem = 22,
        Card_ChangeEquip = 23,
        Card_LearnSkill = 24,
        Card_SelectJob = 25,
        Card_Transfer = 26,
        Mail = 27,
        OpenMail = 28,
        Shop = 29,
        Ranking = 30,
        FirstTopup = 31,
        BuyGift = 32,
        SetTeam = 33,
        BattleActor = 34,
        BattkeActorDamage = 35,
        FightMission = 36,
        DailyMission = 37,
        CaveMission = 38,
        ChangePlayerSeting = 39,
        ChanegePlayerName = 40,
        ChangeCity = 41,
        ChouKa = 42,
        GetItem = 43,
        GetCard = 44,
        WinOrLost = 45,
        Building = 46,
        BuildLevelTips = 47,
        FindEnemy = 48,
        Fight = 49,
        FightLog = 50,
        FightRule = 51,
        Chat = 52,
        BuilidngTips = 53,
        WorldBoss = 54,
        DamageRank = 55,
        DamageReward = 56,
        BossBlood = 57,
        SourceNum = 58,
        Welfare = 59,
        Popup = 60,
        ItemDetails = 61,
        RewardPreview = 62,
        CardUseFood = 63,
        SelectCard = 64,
        SellItem = 65,
        Pokedex = 66,
        Principality = 67,
        PrincipalityInfo = 68,
        CityInfo = 69,
        CreateCity = 70,
        CallAttackCity = 71,
        CityAttItam = 72,
        MaxMap = 73,
        HireCorps = 74,
        HiringTheCorps = 75,
        HiringReward = 76,
        HireCorpsRule = 77,
    }

    /// <summary>
    /// Six modes pair a background kind with Event or NotEvent. For values 1 to 4, odd means Event,
    /// but the Indistinct pair reverses this, giving IndistinctBg_Event the value 6, so no single
    /// arithmetic rule recovers the event flag.
    /// </summary>
    public enum UIPanelBgMode
    {
        None = 0,
        TransparentBg_Event = 1,
        TransparentBg_NotEvent = 2,
        NotTransparentBg_Event = 3,
        NotTransparentBg_NotEvent = 4,
        IndistinctBg_NotEvent = 5,
        IndistinctBg_Event = 6,
    }

    /// <summary>
    /// Values run 0 to 7, and MainCity = 0 is the default.
    /// </summary>
    public enum UIPanelType
    {
        MainCity = 0,
        Fixed = 1,
        First = 2,
        TopBar = 3,
        Secondary = 4,
        Guide = 5,
        Waiting = 6,
        Dialog = 7,
    }
}
