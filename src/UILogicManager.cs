/*
 * Sends the view messages for each panel to that panel's logic object. InitManager must run once
 * before any such message is posted: it first fills the table of panel id to logic, then adds the
 * handlers that read the table. Only Show receives the message's data; Hide and Destroy drop it.
 * An id with no logic is treated differently by each message. Open and destroy log an error and do
 * nothing, while hide closes the panel through UIManager.
 */
using System.Collections.Generic;
using UIFramework;

/// <summary>
/// Opens, hides and destroys screens: Open_View, Hide_View and Destroy_View, posted with an EPanelID
/// and optional data, go to Show, Hide and Destroy of that panel's logic class.
/// </summary>
public class UILogicManager
{
    private static UILogicManager instance;

    /// <summary>
    /// Made on first read. The class is not a UnityEngine.Object, so this == is a plain reference
    /// test, and the instance lives for as long as the program does.
    /// </summary>
    public static UILogicManager Instance
    {
        get
        {
            if (instance == null)
                instance = new UILogicManager();
            return instance;
        }
    }

    /// <summary>
    /// Holds one logic object per panel id. A panel missing from this table never gets Show or
    /// Destroy from a message.
    /// </summary>
    private readonly Dictionary<EPanelID, ILogicBase> logics = new Dictionary<EPanelID, ILogicBase>();

    /// <summary>
    /// The table is filled before the handlers are added, so every message handled after this call
    /// finds its logic.
    /// </summary>
    public void InitManager()
    {
        // Drops any earlier logic objects, so a second call replaces every logic with a new one
        // and loses the state the old ones kept.
        logics.Clear();
        // One logic object per panel, made once: UILoadingLogic keeps the last one made.
        logics[EPanelID.Loading] = new UILoadingLogic();
        // The indexer overwrites an existing key, so an id assigned twice keeps its last logic
        // without an error, unlike the initializer in UIViewPath, which throws.
        logics[EPanelID.LoginServer] = new UILoginLogic();
        logics[EPanelID.LoginNotice] = new UILoginNoticeLogic();
        logics[EPanelID.LoginAccount] = new UILoginAccountLogic();
        logics[EPanelID.MainCity] = new UIMainCityLogic();
        logics[EPanelID.MainTopBar] = new UIMainTopLogic();
        logics[EPanelID.Bag] = new UIbagLogic();
        logics[EPanelID.CompoundFinished] = new UIBagCompoundFinishedLogic();
        logics[EPanelID.Setting] = new UISettingLogic();
        logics[EPanelID.CreateRole] = new UICreateRoleLogic();
        logics[EPanelID.SelectLanguage] = new UISelectLanguageLogic();
        logics[EPanelID.CreateAccount] = new UICreateAccountLogic();
        logics[EPanelID.AccountQuestion] = new UIAccountQuestionLogic();
        logics[EPanelID.AccountChangePwd] = new UIAccountChangePasswordLogic();
        logics[EPanelID.CardList] = new UICardListLogic();
        logics[EPanelID.Card] = new UICardLogic();
        logics[EPanelID.Card_UseItem] = new UICardUseItemLogic();
        logics[EPanelID.Card_ChangeEquip] = new UICardChangeEquipLogic();
        logics[EPanelID.Card_LearnSkill] = new UICardLearnSkillLogic();
        logics[EPanelID.Card_SelectJob] = new UICardSelectJobLogic();
        logics[EPanelID.Card_Transfer] = new UICardTransferLogic();
        logics[EPanelID.Mail] = new UIEmailLogic();
        logics[EPanelID.OpenMail] = new UIOpenMailLogic();
        logics[EPanelID.Shop] = new UIShopLogic();
        logics[EPanelID.Ranking] = new UIRankLogic();
        logics[EPanelID.FirstTopup] = new UIFirstTopupLogic();
        logics[EPanelID.BuyGift] = new UIDiscountActivityLogic();
        logics[EPanelID.SetTeam] = new UISetTeamLogic();
        logics[EPanelID.BattleActor] = new UIBattleObjectLogic();
        logics[EPanelID.BattkeActorDamage] = new UIBattleDamageLogic();
        logics[EPanelID.FightMission] = new UIFightMissionLogic();
        logics[EPanelID.DailyMission] = new UITaskLogic();
        logics[EPanelID.CaveMission] = new UICaveBattleLogic();
        logics[EPanelID.ChangePlayerSeting] = new UISetLogic();
        logics[EPanelID.ChanegePlayerName] = new UIChangeNameLogic();
        logics[EPanelID.ChangeCity] = new UICahngeCityLogic();
        logics[EPanelID.ChouKa] = new UIChoukaLogic();
        logics[EPanelID.GetItem] = new UIGeiItemLogic();
        logics[EPanelID.GetCard] = new UIGetCardLogic();
        logics[EPanelID.WinOrLost] = new UIWinOrLostLogic();
        logics[EPanelID.Building] = new UIBuildingLogic();
        logics[EPanelID.BuildLevelTips] = new UIBuildLevelTipsLogic();
        logics[EPanelID.FindEnemy] = new UIFindEnemyLogic();
        // Written with its namespace because this file imports only UIFramework and
        // System.Collections.Generic.
        logics[EPanelID.Fight] = new battle.UIFightLogic();
        logics[EPanelID.FightLog] = new UIFightingLogLogic();
        logics[EPanelID.FightRule] = new UIFightingRuleLogic();
        logics[EPanelID.Chat] = new UIChatLogic();
        logics[EPanelID.BuilidngTips] = new UIBuildingTipsLogic();
        logics[EPanelID.WorldBoss] = new UIWorldBossLogic();
        logics[EPanelID.DamageRank] = new UIDamageRankLogic();
        logics[EPanelID.DamageReward] = new UIDamageRewardLogic();
        logics[EPanelID.BossBlood] = new UIBossBloodLogic();
        logics[EPanelID.SourceNum] = new UISourceNumLogic();
        logics[EPanelID.Welfare] = new UIWelfareLogic();
        logics[EPanelID.Popup] = new UIPopupLogic();
        logics[EPanelID.ItemDetails] = new UIBagItemDetailsLogic();
        logics[EPanelID.RewardPreview] = new UIPreviewLogic();
        logics[EPanelID.CardUseFood] = new UICardUseFoodLogic();
        logics[EPanelID.SelectCard] = new UISelectCardLogic();
        logics[EPanelID.SellItem] = new UISellItemLogic();
        logics[EPanelID.Pokedex] = new UIPokedexLogic();
        logics[EPanelID.Principality] = new UIPrincipalityLogic();
        logics[EPanelID.PrincipalityInfo] = new UIPrincipalityInforLogic();
        logics[EPanelID.CityInfo] = new UICityInfoLogic();
        logics[EPanelID.CreateCity] = new UICreateCityLogic();
        logics[EPanelID.CallAttackCity] = new UICallAttackCityLogic();
        logics[EPanelID.CityAttItam] = new UICityAttTeamLogic();
        logics[EPanelID.MaxMap] = new UIMaxMapLogic();
        logics[EPanelID.HireCorps] = new UIHireCorpsLogic();
        logics[EPanelID.HiringTheCorps] = new UIHiringTheCorpsLogic();
        logics[EPanelID.HiringReward] = new UIHiringRewardLogic();
        logics[EPanelID.HireCorpsRule] = new UIHireCorpsRuleLogic();

        // MessageCenter hands a message posted without data to the one-parameter handler and one
        // with data to the two-parameter handler.
        MessageCenter.AddMessage<EPanelID>(EMessage.Open_View, OnOpenView);
        MessageCenter.AddMessage<EPanelID, object[]>(EMessage.Open_View, OnOpenView);
        // As with Open_View, both forms of Hide_View and Destroy_View end in the one-parameter
        // handler, so any data sent with them is ignored.
        MessageCenter.AddMessage<EPanelID>(EMessage.Hide_View, OnHideView);
        MessageCenter.AddMessage<EPanelID, object[]>(EMessage.Hide_View, OnHideView);
        MessageCenter.AddMessage<EPanelID>(EMessage.Destroy_View, OnDestroyView);
        MessageCenter.AddMessage<EPanelID, object[]>(EMessage.Destroy_View, OnDestroyView);
    }

    /// <summary>
    /// Returns null after logging an error when id has no logic, so callers must test the result.
    /// For example, Open_View for EPanelID.Dialog logs the error and shows nothing.
    /// </summary>
    private ILogicBase GetLogic(EPanelID id)
    {
        ILogicBase logic;
        if (!logics.TryGetValue(id, out logic))
            OutLog.LogError("[UILogicManager] no logic for panel " + id);
        return logic;
    }

    private void OnOpenView(EPanelID id)
    {
        // Passes null as data, so every Show must accept null data as well as an array.
        OnOpenView(id, null);
    }

    /// <summary>
    /// Passes the id on to Show along with the data, so one logic object can tell which panel it
    /// was asked to show.
    /// </summary>
    private void OnOpenView(EPanelID id, object[] data)
    {
        var logic = GetLogic(id);
        if (logic != null)
            logic.Show(id, data);
    }

    private void OnHideView(EPanelID id)
    {
        // Uses TryGetValue directly rather than GetLogic, so a panel without logic gets the
        // fallback below and no error is logged.
        ILogicBase logic;
        // A panel shown without a logic class (the floating texts, LabDialog) is closed by the manager.
        if (logics.TryGetValue(id, out logic))
            logic.Hide();
        else
            UIManager.Instance.ClosePanel(id);
    }

    private void OnHideView(EPanelID id, object[] data)
    {
        // The data is dropped; hiding depends on the id alone.
        OnHideView(id);
    }

    /// <summary>
    /// Goes through GetLogic, so an id without logic logs an error and nothing is destroyed; there
    /// is no UIManager fallback here as there is for hide.
    /// </summary>
    private void OnDestroyView(EPanelID id)
    {
        var logic = GetLogic(id);
        if (logic != null)
            logic.Destroy();
    }

    private void OnDestroyView(EPanelID id, object[] data)
    {
        // The data is dropped; destroying depends on the id alone.
        OnDestroyView(id);
    }
}
