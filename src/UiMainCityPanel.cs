/*
 * Drives the main city screen: it finds marks, lock overlays, buttons and grids under the panel by
 * path, routes button clicks to public delegates, and shows or hides entries from data-manager
 * state. Showing the panel runs the state checks, starts a 60000 loop that adds building output,
 * sets every lock overlay and posts a red point check. The world boss check and the random gift
 * expiry run on the shared TimerManager, and hiding the panel removes all three timer handlers.
 * The reward grid is moved by bar heights from a resting position captured at bind time, and
 * reward items are added from a prefab loaded once.
 */
using UIFramework;
using UnityEngine;

public class UiMainCityPanel : UIBasePanel
{
    /// <summary>
    /// Click handlers set from outside the panel. AddDelegate copies each field's current value
    /// into onClick, so a handler assigned after AddDelegate has run is not picked up by the
    /// button.
    /// </summary>
    public UIEventListener.VoidDelegate
     OnRole, OnBag, OnShop, OnRank, OnFight, OnCommonTask, OnMail, OnBuyGift,
     OnDailyTask, OnFirstTopup, OnWorldBoss, OnWelfare, OnPokedex, OnPrincipality, OnHireCorps;

    private UIGrid BtnGrid;
    private GameObject BuyGift;
    private GameObject FirstTopUp;
    private GameObject RoleMark;
    private GameObject BagMark;
    private GameObject FightMark;
    private GameObject ShopMark;
    private GameObject WelfareMark;
    private GameObject Monster;
    private GameObject Dailiy;
    private GameObject MailMark;
    private GameObject WorldBoss;
    /// <summary>
    /// Milliseconds left until the world boss leave time, rewritten on each CheckWorldBoss call.
    /// </summary>
    private long time;
    private GameObject FightLock;
    private UILabel FightLockLevel;
    private UILabel WorldBossTime;
    private GameObject CommonTaskMark;
    private GameObject DailyTaskMark;
    /// <summary>
    /// Upward offset added to the reward grid while HTouchCamera.CenterActor is set.
    /// </summary>
    private float CardBarHeight = 150f;
    /// <summary>
    /// Upward offset added to the reward grid while a cave battle record exists.
    /// </summary>
    public const float CaveBarHeight = 72f;
    private UIGrid grid;
    private GameObject itemPrefab;
    /// <summary>
    /// Resting local position of the reward grid, captured in OnBindPanelElements; ChangeReward
    /// offsets from it and GridReduction returns to it.
    /// </summary>
    private Vector3 reductiongPoint;
    
    private GameObject RoleLocked;
    private GameObject BagLocked;
    private GameObject ShopLocked;
    private GameObject RankLocked;
    private GameObject DekaronLocked;
    private GameObject MonsterLocked;
    private GameObject DailyLocked;
    private GameObject WorldBossLocked;
    private GameObject WelfareLocked;
    private GameObject CountryLocked;
    private GameObject HireCorpsLocked;

    protected override void OnBindPanelElements()
    {
        RoleMark = GameObjectUtil.FindChildGO(transform, "MenuBottom/Center/RoleBtn/mark");
        BagMark = GameObjectUtil.FindChildGO(transform, "MenuBottom/Center/BagBtn/mark");
        FightMark = GameObjectUtil.FindChildGO(transform, "MenuBottom/Center/FightBtn/mark");
        WelfareMark = GameObjectUtil.FindChildGO(transform, "OtherBtn/Grid/welfare/Mark");
        FightLock = GameObjectUtil.FindChildGO(transform, "MenuBottom/Center/FightBtn/Locked");
        FightLockLevel = GameObjectUtil.FindChildComponent<UILabel>(transform, "MenuBottom/Center/FightBtn/Locked/Label");
        CommonTaskMark = GameObjectUtil.FindChildGO(transform, "Mission&Ddaily/Guide_Main_Mission/mark");
        DailyTaskMark = GameObjectUtil.FindChildGO(transform, "Mission&Ddaily/Guide_Main_Daily/mark");

        BtnGrid = GameObjectUtil.FindChildComponent<UIGrid>(transform, "OtherBtn/Grid");
        BuyGift = GameObjectUtil.FindChildGO(transform, "OtherBtn/Grid/BuyGift");
        FirstTopUp = GameObjectUtil.FindChildGO(transform, "OtherBtn/Grid/FirstTopUp");
        // Monster and Dailiy use the same paths as CommonTaskMark and DailyTaskMark.
        Monster = GameObjectUtil.FindChildGO(transform, "Mission&Ddaily/Guide_Main_Mission/mark");
        Dailiy = GameObjectUtil.FindChildGO(transform, "Mission&Ddaily/Guide_Main_Daily/mark");
        MailMark = GameObjectUtil.FindChildGO(transform, "OtherBtn/Grid/Mail/Mark");
        WorldBoss = GameObjectUtil.FindChildGO(transform, "Mission&Ddaily/Guide_Main_WorldBooss");
        WorldBossTime = GameObjectUtil.FindChildComponent<UILabel>(transform, "Mission&Ddaily/Guide_Main_WorldBooss/TimeLabel");

        grid = GameObjectUtil.FindChildComponent<UIGrid>(transform, "MenuBottom/RewardGrid");
        // Captured here, before ChangeReward can move the grid, so the stored value is the
        // unshifted position.
        reductiongPoint = grid.transform.localPosition;
        ShopMark = GameObjectUtil.FindChildGO(transform, "MenuBottom/Center/StoreBtn/mark");

        RoleLocked = GameObjectUtil.FindChildGO(transform, "MenuBottom/Center/RoleBtn/locked");
        BagLocked = GameObjectUtil.FindChildGO(transform, "MenuBottom/Center/BagBtn/locked");
        ShopLocked = GameObjectUtil.FindChildGO(transform, "MenuBottom/Center/StoreBtn/locked");
        RankLocked = GameObjectUtil.FindChildGO(transform, "MenuBottom/Center/RanksBtn/locked");
        DekaronLocked = GameObjectUtil.FindChildGO(transform, "MenuBottom/Center/FightBtn/locked");
        MonsterLocked = GameObjectUtil.FindChildGO(transform, "Mission&Ddaily/Guide_Main_Mission/locked");
        DailyLocked = GameObjectUtil.FindChildGO(transform, "Mission&Ddaily/Guide_Main_Daily/locked");
        WorldBossLocked = GameObjectUtil.FindChildGO(transform, "Mission&Ddaily/Guide_Main_WorldBooss/locked");
        WelfareLocked = GameObjectUtil.FindChildGO(transform, "OtherBtn/Grid/welfare/locked");
        CountryLocked = GameObjectUtil.FindChildGO(transform, "MenuBottom/Center/GuildBtn/locked");
        HireCorpsLocked = GameObjectUtil.FindChildGO(transform, "Mission&Ddaily/Guide_Main_HireCorps/locked");
}

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.MainCity;
        m_PanelProperty.bgMode = UIPanelBgMode.None;
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "MenuBottom/Center/RoleBtn")).onClick = OnRole;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "MenuBottom/Center/BagBtn")).onClick = OnBag;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "MenuBottom/Center/StoreBtn")).onClick = OnShop;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "MenuBottom/Center/RanksBtn")).onClick = OnRank;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "MenuBottom/Center/FightBtn")).onClick = OnFight;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Mission&Ddaily/Guide_Main_Mission")).onClick = OnCommonTask;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Mission&Ddaily/Guide_Main_Daily")).onClick = OnDailyTask;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "OtherBtn/Grid/Mail")).onClick = OnMail;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "OtherBtn/Grid/BuyGift")).onClick = OnBuyGift;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "OtherBtn/Grid/FirstTopUp")).onClick = OnFirstTopup;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Mission&Ddaily/Guide_Main_WorldBooss")).onClick = OnWorldBoss;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "OtherBtn/Grid/welfare")).onClick = OnWelfare;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "OtherBtn/Pokedex")).onClick = OnPokedex;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "MenuBottom/Center/GuildBtn")).onClick = OnPrincipality;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Mission&Ddaily/Guide_Main_HireCorps")).onClick = OnHireCorps;
    }

    protected override void OnShowPanel()
    {
        CheckAllState();
        // Adds workshop and ashram output every 60000; OnHidePanel removes this handler.
        TimerBaseManager<TimerManager>.instance.DoLoop(60000, RequestBuildingInfo, false);

        // Runs on every show, so locks follow the palace level and popularity at the time the
        // panel opens.
        SetAllLock();

        RefreshRedPoint();
    }

    /// <summary>
    /// Sets entry visibility from current data; the gift button is hidden without further checks
    /// when no random activity item exists, so CheckRandom never reads a null item.
    /// </summary>
    internal void CheckAllState()
    {
        //1次检查所有按钮的标记
        RedPointManager.instance.CheckAll();
        //检查首次充值
        CheckFirstTopup();
        //检查世界boss开启与否
        CheckWorldBossCloseOrOpen();
        //检查随机礼包
        if (UIDiscountActivityDataMgr.instance.randomActivityItem != null)
        {
            CheckRandom();
        }
        else
        {
            BuyGift.SetActive(false);
        }
    }

    internal void RefreshRedPoint()
    {
        // Posts the check as a message instead of setting marks directly.
        MessageCenter.PostMessage(EMessage.RedPoint_Sign_Check);
    }

    /// <summary>
    /// 检查首次充值按钮
    /// </summary>
    internal void CheckFirstTopup()
    {
        // The button stays visible in every state except Already_Get. The grid is repositioned
        // afterwards because changing a child's active state changes the layout.
        FirstTopUp.SetActive(UIFirstTopupDataMgr.instance.state != UIFirstTopupNetVo.FirstChangeState.Already_Get);

        BtnGrid.Reposition();
    }

    /// <summary>
    /// 检查随机礼包存在否
    /// </summary>
    internal void CheckRandom()
    {
        // The gift button is shown only while the activity is open and its reward has not been
        // taken; otherwise any pending hide is removed and the button is hidden.
        if (UIDiscountActivityDataMgr.instance.randomActivityItem.randomActivityOpen
            && !UIDiscountActivityDataMgr.instance.randomActivityItem.isGetReward)
        {
            // This local shadows the field of the same name. For example remainingTime 5000 past
            // serviceTime shows the button and schedules TimeChange after 5000; zero or less hides
            // it at once.
            long time = UIDiscountActivityDataMgr.instance.randomActivityItem.remainingTime - TimerManager.serviceTime;
            if (time > 0)
            {
                BuyGift.SetActive(true);
                BtnGrid.Reposition();
                TimerBaseManager<TimerManager>.instance.DoOnce((int)time, TimeChange, true);
            }
            else
            {
                TimeChange();
            }
        }
        else
        {
            TimerBaseManager<TimerManager>.instance.RemoveHandler(TimeChange);
            BuyGift.SetActive(false);
            BtnGrid.Reposition();
        }
    }
    /// <summary>
    /// Hides the gift button when its countdown runs out and closes the gap it leaves in the grid.
    /// </summary>
    private void TimeChange()
    {
        BuyGift.SetActive(false);
        BtnGrid.Reposition();
    }

    /// <summary>
    /// 检查世界boss开启与否
    /// </summary>
    internal void CheckWorldBossCloseOrOpen()
    {
        // Runs one check at once so the label is right before the first 1000 tick of the loop.
        CheckWorldBoss();
        TimerBaseManager<TimerManager>.instance.DoLoop(1000, CheckWorldBoss, true);
    }

    internal void CheckWorldBoss()
    {
        // Positive means the boss is still running. At zero or below there is a further window of
        // 3600000 during which the label reads over before the entry is hidden.
        time = UIWorldBossDataMgr.instance.WorldBossInfo.leaveTime - TimerManager.serviceTime;
        if (time <= 0)
        {
            WorldBossTime.text = Language.text("ui_is_over");
            // Example: leaveTime 1000 behind serviceTime gives -1000, then 3599000, so
            // HideWorldBoss is scheduled for that delay. At 4000000 behind the sum is -400000, so
            // the entry is hidden and the loop stops.
            time += 3600000L;
            if (time <= 0)
            {
                HideWorldBoss();
                TimerBaseManager<TimerManager>.instance.RemoveHandler(CheckWorldBoss);
            }
            else
            {
                TimerBaseManager<TimerManager>.instance.DoOnce((int)time, HideWorldBoss, true);
            }
        }
        else
        {
            WorldBoss.SetActive(true);
            WorldBossTime.gameObject.SetActive(true);
            // time is divided by 1000 before formatting, so the countdown string gets whole units
            // of 1000.
            WorldBossTime.text = Language.text("ui_time_down", TimerUtils.toTimeString(time / 1000L));

        }
    }

    public void HideWorldBoss()
    {
        WorldBoss.SetActive(false);
    }

    internal void CheckDailyTask(bool value)
    {
        Dailiy.SetActive(value);
    }

    internal void CheckMonsterTask(bool value)
    {
        Monster.SetActive(value);
    }

    internal void CheckMail(bool value)
    {
        MailMark.SetActive(value);
    }

    internal void CheckWelfare(bool value)
    {
        WelfareMark.SetActive(value);
    }

    internal void CheckShop(bool value)
    {
        ShopMark.SetActive(value);
    }

    /// <summary>
    /// Shifts the grid for the bars on screen first, then adds the item and repositions before
    /// filling it with data.
    /// </summary>
    public void CreateRewatdItem(GuajiRewardData data)
    {
        ChangeReward();
        UIGuajiRewardItem item = GetReward(grid.gameObject);
        grid.Reposition();
        item.UpdateItem(data);
    }

    public void ChangeReward()
    {
        // Offsets add up. For example a resting y of -200 with a cave battle and a center actor
        // gives -200 + 72 + 150 = 22.
        Vector3 workingPoint = reductiongPoint;
        if (UICaveBattleDatMgr.instance.caveBattleVo != null)
        {
            workingPoint = workingPoint + Vector3.up * CaveBarHeight;
        }
        if (HTouchCamera.CenterActor != null)
        {
            workingPoint = workingPoint + Vector3.up * CardBarHeight;
        }
        grid.transform.localPosition = workingPoint;
        grid.Reposition();
    }

    /// <summary>
    /// Puts the grid back at the position captured at bind time, removing the bar offsets
    /// ChangeReward added.
    /// </summary>
    public void GridReduction()
    {
        grid.transform.localPosition = reductiongPoint;
        grid.Reposition();
    }

    /// <summary>
    /// Returns null for a null parent without loading anything. Otherwise the prefab is loaded on
    /// first use, kept in itemPrefab, and each call adds a new child instance wrapped in a new
    /// UIGuajiRewardItem.
    /// </summary>
    public UIGuajiRewardItem GetReward(GameObject parent)
    {
        if (parent == null)
        {
            return null;
        }

        if (itemPrefab == null)
        {
            itemPrefab = AssetMgr.LoadUIPrefab("UI_Main/PART_GuajiGetReward");
        }

        GameObject obj = GameObjectUtil.AddChild(parent, itemPrefab);

        return new UIGuajiRewardItem(obj);
    }

    /// <summary>
    /// Configs are looked up by the current workshop and ashram levels, and each one's output is
    /// added once per call to the stored gold and exp before listeners are told that progress
    /// changed.
    /// </summary>
    internal void RequestBuildingInfo()
    {
        WorkShopCfg cfg = BaseCfgHelper<WorkShopCfgHelper, WorkShopCfg>.instance.GetCfg(
            UIMainCityDataMgr.instance.GetBuildingLv(BuildingType.WorkShop));
        AshramCfg cfg1 = BaseCfgHelper<AshramCfgHelper, AshramCfg>.instance.GetCfg(
            UIMainCityDataMgr.instance.GetBuildingLv(BuildingType.Ashram));
        UIWorkShopDatMgr.instance.ShopWorkInfo.currGold = UIWorkShopDatMgr.instance.ShopWorkInfo.currGold + cfg.goldOutput;
        UIAshramDatMgr.instance.AshramInfo.currExp = UIAshramDatMgr.instance.AshramInfo.currExp + cfg1.expOutput;
        MessageCenter.PostMessage(EMessage.Building_Jindu_Change);

        // The float cast makes this a fractional ratio. For example 800 gold of a 1000 maximum
        // gives 0.8, and the message with argument 3 is posted only if 0.8 exceeds
        // WorldRule.can_show_reward; the ashram check below posts 2.
        if ((float)UIWorkShopDatMgr.instance.ShopWorkInfo.currGold / cfg.maxGoldNum > WorldRule.can_show_reward)
        {
            MessageCenter.PostMessage(EMessage.Building_Can_Show, 3);
        }
        if ((float)UIAshramDatMgr.instance.AshramInfo.currExp / cfg1.maxExpNum > WorldRule.can_show_reward)
        {
            MessageCenter.PostMessage(EMessage.Building_Can_Show, 2);
        }
    }

    public void SetAllLock()
    {
        // Palace level and popularity are read once and used for every module below.
        int level = UIMainCityDataMgr.instance.buildingData.BuildingLevel[BuildingType.Palace];
        int ppt = PlayerData.playerVo.Popularity;

        // Each module follows the same rule: a minLevel of 0 gates it by popularity alone, and any
        // other minLevel gates it by palace level alone. For example minLevel 5 with palace level
        // 4 shows the lock, and minLevel 0 with minPopularity 100 and popularity 99 shows it too.
        ModuleOpenCfg cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(
            ModuleType.Card.ToString());
        if (cfg.minLevel == 0)
        {
            RoleLocked.SetActive(ppt < cfg.minPopularity);
        }
        else
        {
            RoleLocked.SetActive(level < cfg.minLevel);
        }

        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(
            ModuleType.Bag.ToString());
        if (cfg.minLevel == 0)
        {
            BagLocked.SetActive(ppt < cfg.minPopularity);
        }
        else
        {
            BagLocked.SetActive(level < cfg.minLevel);
        }
        
        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(
            ModuleType.Shop.ToString());
        if (cfg.minLevel == 0)
        {
            ShopLocked.SetActive(ppt < cfg.minPopularity);
        }
        else
        {
            ShopLocked.SetActive(level < cfg.minLevel);
        }

        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(
            ModuleType.Rank.ToString());
        if (cfg.minLevel == 0)
        {
            RankLocked.SetActive(ppt < cfg.minPopularity);
        }
        else
        {
            RankLocked.SetActive(level < cfg.minLevel);
        }
        
        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(
            ModuleType.Dekaron.ToString());
        if (cfg.minLevel == 0)
        {
            DekaronLocked.SetActive(ppt < cfg.minPopularity);
        }
        else
        {
            DekaronLocked.SetActive(level < cfg.minLevel);
        }


        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(
            ModuleType.Task_Monster.ToString());
        if (cfg.minLevel == 0)
        {
            MonsterLocked.SetActive(ppt < cfg.minPopularity);
        }
        else
        {
            MonsterLocked.SetActive(level < cfg.minLevel);
        }

        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(
            ModuleType.Task_Daily.ToString());
        if (cfg.minLevel == 0)
        {
            DailyLocked.SetActive(ppt < cfg.minPopularity);
        }
        else
        {
            DailyLocked.SetActive(level < cfg.minLevel);
        }
        
        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(
            ModuleType.World_Boss.ToString());
        if (cfg.minLevel == 0)
        {
            WorldBossLocked.SetActive(ppt < cfg.minPopularity);
        }
        else
        {
            WorldBossLocked.SetActive(level < cfg.minLevel);
        }
        
        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(
            ModuleType.Welfare.ToString());
        if (cfg.minLevel == 0)
        {
            WelfareLocked.SetActive(ppt < cfg.minPopularity);
        }
        else
        {
            WelfareLocked.SetActive(level < cfg.minLevel);
        }
        
        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(
            ModuleType.UI_Main_GuildBtn.ToString());
        if (cfg.minLevel == 0)
        {
            CountryLocked.SetActive(ppt < cfg.minPopularity);
        }
        else
        {
            CountryLocked.SetActive(level < cfg.minLevel);
        }

        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(
            ModuleType.UI_Main_HireCorpsBtn.ToString());
        if (cfg.minLevel == 0)
        {
            HireCorpsLocked.SetActive(ppt < cfg.minPopularity);
        }
        else
        {
            HireCorpsLocked.SetActive(level < cfg.minLevel);
        }
    }

    /// <summary>
    /// Removes the three handlers this panel registers on the shared timer, so no callback touches
    /// the panel's objects while it is hidden.
    /// </summary>
    protected override void OnHidePanel()
    {
        TimerBaseManager<TimerManager>.instance.RemoveHandler(CheckWorldBoss);
        TimerBaseManager<TimerManager>.instance.RemoveHandler(TimeChange);
        TimerBaseManager<TimerManager>.instance.RemoveHandler(RequestBuildingInfo);
    }
}
