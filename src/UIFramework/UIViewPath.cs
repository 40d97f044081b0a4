/*
 * Maps each panel id to the path of its view and answers lookups through GetByKey. The table is
 * built once, when the class is first used, and is only read after that. It is separate from the
 * table of logic classes in UILogicManager. A panel may have a view here and no logic class there,
 * as Waiting, PanelWaiting, Dialog, OneBtnDialog and LabDialog do; Hide_View then closes such a
 * panel through UIManager directly.
 */
using System.Collections.Generic;

namespace UIFramework
{
    /// <summary>
    /// The view of each panel, under Resources/UI/: the folder of its screen group and the panel's
    /// class name. A panel with no entry has no view.
    /// </summary>
    public static class UIViewPath
    {
        /// <summary>
        /// The collection initializer calls Add for every entry, so an id listed twice throws while
        /// this static field is set up, and every later use of the class then fails with a
        /// TypeInitializationException. Each path is a folder and a class name with no file
        /// extension; for example, Bag gives "UI_Bag/UIBagPanel". Several ids share one folder, so
        /// to add a panel to an existing screen group, reuse that group's folder.
        /// </summary>
        private static readonly Dictionary<EPanelID, string> paths = new Dictionary<EPanelID, string>
        {
            { EPanelID.Waiting, "UI_Common/UiWaitingPanel" },
            { EPanelID.PanelWaiting, "UI_Common/UIPanelWaitingPanel" },
            { EPanelID.Loading, "UI_Common/UiLoadingPanel" },
            { EPanelID.Dialog, "UI_Common/UIDialogPanel" },
            { EPanelID.OneBtnDialog, "UI_Common/UIOneBtnDialogPanel" },
            { EPanelID.LabDialog, "UI_Common/UITextDialogPanel" },
            { EPanelID.GetItem, "UI_Common/UIGetItemPanel" },
            { EPanelID.GetCard, "UI_Common/UIGetCardPanel" },
            { EPanelID.RewardPreview, "UI_Common/UIPreviewPanel" },
            { EPanelID.LoginServer, "UI_Login/UiLoginPanel" },
            { EPanelID.LoginNotice, "UI_Login/UiLoginNoticePanel" },
            { EPanelID.LoginAccount, "UI_Login/UiLoginAccountPanel" },
            { EPanelID.CreateRole, "UI_Login/UICreateRolePanel" },
            { EPanelID.SelectLanguage, "UI_Login/UISelectLanguagePanel" },
            { EPanelID.CreateAccount, "UI_Login/UICreateAccountPanel" },
            { EPanelID.AccountQuestion, "UI_Login/UIAccountQuestionPanel" },
            { EPanelID.AccountChangePwd, "UI_Login/UIAccountChangePasswordPanel" },
            { EPanelID.MainCity, "UI_Main/UiMainCityPanel" },
            { EPanelID.MainTopBar, "UI_Main/UiMainTopPanel" },
            { EPanelID.ChangePlayerSeting, "UI_Main/UISetPanel" },
            { EPanelID.ChanegePlayerName, "UI_Main/UIChangeNamePanel" },
            { EPanelID.ChangeCity, "UI_Main/UIChangeCityPanel" },
            { EPanelID.Building, "UI_Main/UIBuildingPanel" },
            { EPanelID.BuildLevelTips, "UI_Main/UIBuildUpLevelTipsPanel" },
            { EPanelID.BuilidngTips, "UI_Main/UBuildingTipsPanel" },
            { EPanelID.SourceNum, "UI_Main/UISourceNumPanel" },
            { EPanelID.Chat, "UI_Main/UIChatPanel" },
            { EPanelID.Popup, "UI_Popup/UIPopupPanel" },
            { EPanelID.Setting, "UI_VIPandSetting/UISettingPanel" },
            { EPanelID.Bag, "UI_Bag/UIBagPanel" },
            { EPanelID.CompoundFinished, "UI_Bag/UIBagCompoundFinishedPanel" },
            { EPanelID.ItemDetails, "UI_Bag/UIBagItemDetailsPanel" },
            { EPanelID.SellItem, "UI_Bag/UISellItemPanel" },
            { EPanelID.CardList, "UI_Card/UICardListPanel" },
            { EPanelID.Card, "UI_Card/UICardPanel" },
            { EPanelID.Card_UseItem, "UI_Card/UICardUseItemPanel" },
            { EPanelID.Card_ChangeEquip, "UI_Card/UICardChangeEquipPanel" },
            { EPanelID.Card_LearnSkill, "UI_Card/UICardLearnSkillPanel" },
            { EPanelID.Card_SelectJob, "UI_Card/UICardSelectJobPanel" },
            { EPanelID.Card_Transfer, "UI_Card/UICardTransferPanel" },
            { EPanelID.CardUseFood, "UI_Card/UICardUseFoodPanel" },
            { EPanelID.SelectCard, "UI_Card/UISelectCardPanel" },
            { EPanelID.Pokedex, "UI_Card/UIPokedexPanel" },
            { EPanelID.SetTeam, "UI_Card/UISetTeamPanel" },
            { EPanelID.CaveMission, "UI_Card/UICaveMissionPanel" },
            { EPanelID.Mail, "UI_Mail/UIEmailPanel" },
            { EPanelID.OpenMail, "UI_Mail/UIOpenMailPanel" },
            { EPanelID.Shop, "UI_Shop/UIShopPanel" },
            { EPanelID.ChouKa, "UI_Shop/UIChoukaPanel" },
            { EPanelID.FirstTopup, "UI_Shop/UIFirstTopupPanel" },
            { EPanelID.BuyGift, "UI_Shop/UIDiscountActivityPanel" },
            { EPanelID.Ranking, "UI_Rank/UIRankPanel" },
            { EPanelID.FightMission, "UI_Mission/UIFightMissionPanel" },
            { EPanelID.DailyMission, "UI_Mission/UITaskPanel" },
            { EPanelID.BattleActor, "UI_Fight/UIBattleObjectPanel" },
            { EPanelID.BattkeActorDamage, "UI_Fight/UIBattleDamagePanel" },
            { EPanelID.Fight, "UI_Fight/UIFightPanel" },
            { EPanelID.FindEnemy, "UI_Fight/UIFindEnemyPanel" },
            { EPanelID.FightLog, "UI_Fight/UIFightingLogPanel" },
            { EPanelID.FightRule, "UI_Fight/UIFightingRulePanel" },
            { EPanelID.WinOrLost, "UI_Fight/UIWinOrLostPanel" },
            { EPanelID.WorldBoss, "UI_WorldBoss/UIWorldBossPanel" },
            { EPanelID.DamageRank, "UI_WorldBoss/UIDamageRankPanel" },
            { EPanelID.DamageReward, "UI_WorldBoss/UIDamageRewardPanel" },
            { EPanelID.BossBlood, "UI_WorldBoss/UIBossBloodPanel" },
            { EPanelID.Welfare, "UI_welfare/UIWelfarePanel" },
            { EPanelID.Principality, "UI_Principality/UIPrincipalityPanel" },
            { EPanelID.PrincipalityInfo, "UI_Principality/UIPrincipalityInforPanel" },
            { EPanelID.CityInfo, "UI_Principality/UICityInfoPanel" },
            { EPanelID.CreateCity, "UI_Principality/UICreateCityPanel" },
            { EPanelID.CallAttackCity, "UI_Principality/UICallAttackCityPanel" },
            { EPanelID.CityAttItam, "UI_Principality/UICityAttTeamPanel" },
            { EPanelID.MaxMap, "UI_Principality/UIMaxMapPanel" },
            { EPanelID.HireCorps, "UI_HireCorps/UIHireCorpsPanel" },
            { EPanelID.HiringTheCorps, "UI_HireCorps/UIHiringTheCorpsPanle" },
            { EPanelID.HiringReward, "UI_HireCorps/UIHiringRewardPanel" },
            { EPanelID.HireCorpsRule, "UI_HireCorps/UIHireCorpsRulePanel" },
        };

        /// <summary>
        /// Returns the path stored for id, or null when the table has no entry for it. A missing
        /// view shows up only in the return value and never as an exception, so every caller must
        /// test the result for null. For example, GetByKey(EPanelID.Chat) gives
        /// "UI_Main/UIChatPanel".
        /// </summary>
        public static string GetByKey(EPanelID id)
        {
            // TryGetValue sets this to null when the key is absent, and that null is what GetByKey
            // returns.
            string path;
            // A single lookup; unlike the indexer, it does not throw KeyNotFoundException for an
            // absent id.
            return paths.TryGetValue(id, out path) ? path : null;
        }
    }
}
