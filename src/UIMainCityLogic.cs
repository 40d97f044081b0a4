/*
 * Wires the main city panel's buttons and message subscriptions to the rest of the UI. Show runs
 * the base display, then asks for the top bar as well. InitPanel gives each button a handler: most
 * first check a module-open flag or a data manager's state, then either post Open_View for a panel
 * or set a data-manager flag and send a server request instead. AddObserver and RemoveObserver
 * hold matching subscribe and unsubscribe lists, so the panel's refresh methods receive messages
 * only between those two calls.
 */
using UnityEngine;
using SynoLio.Square;

public class UIMainCityLogic : UIBaseLogic<UiMainCityPanel>
{
    public override void Show(UIFramework.EPanelID mPanelId, object[] mData = null)
    {
        base.Show(mPanelId, mData);

        // The top bar opens only after the base Show has run, so it opens each time the main city
        // is shown.
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.MainTopBar);
    }

    protected override void InitPanel()
    {
        panel.OnBag = (g) =>
        {
            // The button acts only when the flag equals OpenFlag.Open; any other value
            // returns before the panel opens. The other gated buttons follow the same rule.
            if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Bag) != OpenFlag.Open) return;
            //打开背包
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Bag);
        };

        panel.OnCommonTask = (g) =>
        {
            if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Task_Monster) != OpenFlag.Open) return;
            //打开任务
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.FightMission);
        };

        panel.OnDailyTask = (g) =>
        {
            if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Task_Daily) != OpenFlag.Open) return;
            //打开每日任务
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.DailyMission);
        };

        panel.OnFight = (g) =>
         {
             if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Dekaron) != OpenFlag.Open) return;
            //打开决斗场
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.FindEnemy);
         };
        // Mail opens with no module-open check.
        panel.OnMail = (g) =>
        {
            //打开邮件界面
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Mail);
        };
        panel.OnFirstTopup = (g) =>
        {
            // This button checks the first top-up state, not a module flag; once the reward is
            // marked Already_Get, clicks do nothing.
            if (PureSingleton<UIFirstTopupDataMgr>.instance.state == UIFirstTopupNetVo.FirstChangeState.Already_Get)
                return;
            //打开首签界面
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.FirstTopup);
        };

        panel.OnRank = (g) =>
        {
            if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Rank) != OpenFlag.Open) return;
            //打开排行榜
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Ranking);
        };

        panel.OnRole = (g) =>
        {
            // Role and Pokedex open the same CardList panel and differ only in the CardRule passed
            // with it; Pokedex skips the module check.
            if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Card) != OpenFlag.Open) return;
            //打开角色界面
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.CardList, CardRule.Role);
        };

        panel.OnShop = (g) =>
        {
            if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Shop) != OpenFlag.Open) return;
            //打开商店
            PureSingleton<UIShopDataMgr>.instance.isOpen = true;
            UIShopRequest.GetShopInfo();
        };

        panel.OnBuyGift = (g) =>
        {
            // Both conditions must hold: the random activity must be open and have a non-zero
            // current id; either one failing blocks the gift panel.
            if (!PureSingleton<UIDiscountActivityDataMgr>.instance.randomActivityItem.RandomActivityOpen || PureSingleton<UIDiscountActivityDataMgr>.instance.randomActivityItem.currRandomActivityId == 0)
                return;
            //打开购买礼包界面
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.BuyGift);
        };

        panel.OnWorldBoss = (g) =>
        {
            if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.World_Boss) != OpenFlag.Open) return;
            //打开世界BOSS
            UIWorldBossRequest.GetBossnfo();
        };

        panel.OnWelfare = (g) =>
        {
            if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Welfare) != OpenFlag.Open) return;
            //打开福利界面
            PureSingleton<UIWelfareDatMgr>.instance.isOpenOnline = true;
            UIWelfareRequest.GetOnlineInfo();
        };

        panel.OnPokedex = (g) =>
        {
            //打开图鉴界面
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.CardList, CardRule.Pokedex);
        };

        panel.OnPrincipality = (g) =>
        {
            if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.UI_Main_GuildBtn) != OpenFlag.Open) return;
            //打开领地界面
            if (PlayerData.playerVo.countryId == 0)
            {
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Principality);
            }
            else
            {
                PureSingleton<OpenViewMgr>.instance.AddView(UIFramework.EPanelID.Principality);
                UIPrincipalityRequest.GetCountryInfo(PlayerData.playerVo.countryId);
            }
        };

        panel.OnHireCorps = (g) =>
        {
            if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.UI_Main_HireCorpsBtn) != OpenFlag.Open) return;
            //打开雇佣兵界面
            PureSingleton<UIHireCorpsDataMgr>.instance.isOpenHireCorpsPanel = true;
            UIHireCorpsRequest.GetMercenaryInfo();
        };

        panel.AddObserver = () =>
        {
            // Each subscription here has a matching removal in RemoveObserver with the same
            // message, type argument and handler; a new entry added to only one list would leave a
            // handler registered or fail to remove it.
            MessageCenter.AddMessage(EMessage.Get_DisActRam_Data, panel.CheckRandom);
            MessageCenter.AddMessage(EMessage.Change_FirstTopup, panel.CheckFirstTopup);
            MessageCenter.AddMessage(EMessage.WorldBossOpen, panel.CheckWorldBossCloseOrOpen);
            MessageCenter.AddMessage<bool>(EMessage.MainDailyTaskChange, panel.CheckDailyTask);
            MessageCenter.AddMessage<bool>(EMessage.MainMonsterMarkChange, panel.CheckMonsterTask);
            MessageCenter.AddMessage<bool>(EMessage.MainMailMarkChange, panel.CheckMail);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_Welfare, panel.CheckWelfare);
            MessageCenter.AddMessage<bool>(EMessage.MainShopMackChange, panel.CheckShop);
            MessageCenter.AddMessage<GuajiRewardData>(EMessage.Create_Guaji_Reward, panel.CreateRewatdItem);
            MessageCenter.AddMessage(EMessage.Change_Reward_Position, panel.ChangeReward);
            MessageCenter.AddMessage(EMessage.Locke_Level_Refresh, panel.SetAllLock);
        };

        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Get_DisActRam_Data, panel.CheckRandom);
            MessageCenter.RemoveMessage(EMessage.Change_FirstTopup, panel.CheckFirstTopup);
            MessageCenter.RemoveMessage(EMessage.WorldBossOpen, panel.CheckWorldBossCloseOrOpen);
            MessageCenter.RemoveMessage<bool>(EMessage.MainDailyTaskChange, panel.CheckDailyTask);
            MessageCenter.RemoveMessage<bool>(EMessage.MainMonsterMarkChange, panel.CheckMonsterTask);
            MessageCenter.RemoveMessage<bool>(EMessage.MainMailMarkChange, panel.CheckMail);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Welfare, panel.CheckWelfare);
            MessageCenter.RemoveMessage<bool>(EMessage.MainShopMackChange, panel.CheckShop);
            MessageCenter.RemoveMessage<GuajiRewardData>(EMessage.Create_Guaji_Reward, panel.CreateRewatdItem);
            MessageCenter.RemoveMessage(EMessage.Change_Reward_Position, panel.ChangeReward);
            MessageCenter.RemoveMessage(EMessage.Locke_Level_Refresh, panel.SetAllLock);
        };
    }
}
