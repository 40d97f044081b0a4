/*
 * Shows the world boss state: level, HP bar, boss model, time until the boss leaves and the fight
 * button's cooldown. All values come from UIWorldBossDataMgr.WorldBossInfo. OnShowPanel sets up
 * three repeating timers on TimerManager: a one-second countdown (TimeChange), HP polling through
 * UIWorldBossRequest.RequesrBossHP, and a cooldown refresh (CDTime). ChangeHp and TimeChange both
 * change the Fight button, with the Death marker deciding between them. OnHidePanel removes the
 * countdown and HP polling handlers.
 */
using UIFramework;
using UnityEngine;

public class UIWorldBossPanel : UIBasePanel
{
    private UITexture model;

    private UIModel BossModel;

    private UILabel Level;

    private UISprite BossHp;

    private UILabel BossHpNum;

    private UILabel BossLeaveTime;

    private UILabel FightBtnLabel;

    private GameObject Fight;

    private GameObject Death;

    /// <summary>
    /// These four handlers are copied onto the buttons in AddDelegate, so they must be set before
    /// that runs; assigning them later does not update the buttons.
    /// </summary>
    public UIEventListener.VoidDelegate OnDamageRank;

    public UIEventListener.VoidDelegate OnMyArmy;

    public UIEventListener.VoidDelegate OnRewardPreview;

    public UIEventListener.VoidDelegate OnFightCd;

    /// <summary>
    /// Milliseconds left until leaveTime, as worked out by the last TimeChange call.
    /// </summary>
    private long time;

    /// <summary>
    /// Time left until nextBattleBossTime, worked out again on each CDTime call.
    /// </summary>
    public long cdTime;

    protected override void InitPanelProperty()
    {
        this.m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
        this.m_PanelProperty.panelType = UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        this.model = GameObjectUtil.FindChildComponent<UITexture>(base.transform, "Boss/model");
        this.Level = GameObjectUtil.FindChildComponent<UILabel>(base.transform, "Boss/Level/Label");
        this.BossHp = GameObjectUtil.FindChildComponent<UISprite>(base.transform, "Boss/BossHp/BossHpBar/BossHpFullBar");
        this.BossHpNum = GameObjectUtil.FindChildComponent<UILabel>(base.transform, "Boss/BossHp/BossHpNum");
        this.BossLeaveTime = GameObjectUtil.FindChildComponent<UILabel>(base.transform, "BossLeaveTime/Label");
        this.FightBtnLabel = GameObjectUtil.FindChildComponent<UILabel>(base.transform, "FightBtn/Label");
        this.Fight = GameObjectUtil.FindChildGO(base.transform, "FightBtn");
        this.Death = GameObjectUtil.FindChildGO(base.transform, "Boss/Dead");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(base.transform, "HitRankBtn")).onClick = this.OnDamageRank;
        MyEventListener.Get(GameObjectUtil.FindChildGO(base.transform, "MyArmyBtn")).onClick = this.OnMyArmy;
        MyEventListener.Get(GameObjectUtil.FindChildGO(base.transform, "RewardviewBtn")).onClick = this.OnRewardPreview;
        MyEventListener.Get(GameObjectUtil.FindChildGO(base.transform, "FightBtn")).onClick = this.OnFightCd;
    }

    protected override void OnShowPanel()
    {
        // If no config exists for the current boss id, the id is logged and the panel stops here,
        // so no timers start and no model is built.
        WorldBossCfg cfg = BaseCfgHelper<WorldBossCfgHelper, WorldBossCfg>.instance.GetCfg(PureSingleton<UIWorldBossDataMgr>.instance.WorldBossInfo.currBossId);
        if (cfg == null)
        {
            OutLog.Log(new object[]
            {
                "worldboss ID is" + PureSingleton<UIWorldBossDataMgr>.instance.WorldBossInfo.currBossId
            });
            return;
        }
        this.Level.text = Language.text("UI_TopBar_Lv", new object[]
        {
            cfg.bossLevel
        });
        // RequestHp runs before ChangeHp, so ChangeHp can show the fight button again even when
        // RequestHp found the boss already gone; TimeChange, which runs next, hides it again.
        this.RequestHp();
        this.ChangeHp(PureSingleton<UIWorldBossDataMgr>.instance.WorldBossInfo.bossHP);
        this.TimeChange();
        TimerBaseManager<TimerManager>.instance.DoLoop(1000, new Handler(this.TimeChange), false, new object[0]);
        this.SetModel();
        // SetModel must run first, because it creates BossModel when the panel is shown for the
        // first time.
        this.model.mainTexture = this.BossModel.modelTexture;
        this.CDTime();
    }

    /// <summary>
    /// The bar fill is currHp divided by maxBossHp. For example, 2500 of 10000 gives 0.25, and the
    /// label reads "2500/10000". At zero HP or below, the dead marker shows and the fight button is
    /// hidden.
    /// </summary>
    public void ChangeHp(int currHp)
    {
        this.Death.SetActive(currHp <= 0);
        this.Fight.SetActive(currHp > 0);
        this.BossHpNum.text = currHp + "/" + PureSingleton<UIWorldBossDataMgr>.instance.WorldBossInfo.maxBossHp;
        this.BossHp.fillAmount = (float)currHp / (float)PureSingleton<UIWorldBossDataMgr>.instance.WorldBossInfo.maxBossHp;
    }

    public void RequestHp()
    {
        // Once leaveTime has passed, HP polling stops and the fight button is hidden. Otherwise
        // polling repeats every world_boss_hp seconds; a value of 5 gives a 5000 ms interval.
        if (PureSingleton<UIWorldBossDataMgr>.instance.WorldBossInfo.leaveTime - TimerManager.serviceTime < 0L)
        {
            TimerBaseManager<TimerManager>.instance.RemoveHandler(UIWorldBossRequest.RequesrBossHP);
            this.Fight.SetActive(false);
            return;
        }
        TimerBaseManager<TimerManager>.instance.DoLoop((int)(WorldRule.world_boss_hp * 1000), UIWorldBossRequest.RequesrBossHP, true, new object[0]);
    }

    /// <summary>
    /// Runs once a second. When leaveTime is reached, it shows the over text, hides the fight
    /// button and removes its own handler and the HP polling handler.
    /// </summary>
    public void TimeChange()
    {
        this.time = PureSingleton<UIWorldBossDataMgr>.instance.WorldBossInfo.leaveTime - TimerManager.serviceTime;
        if (this.time <= 0L)
        {
            this.BossLeaveTime.text = Language.text("ui_is_over", new object[0]);
            this.Fight.SetActive(false);
            TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(this.TimeChange));
            TimerBaseManager<TimerManager>.instance.RemoveHandler(UIWorldBossRequest.RequesrBossHP);
            return;
        }
        // Shows the fight button on every tick unless ChangeHp marked the boss as dead.
        this.Fight.SetActive(!this.Death.activeSelf);
        this.BossLeaveTime.gameObject.SetActive(true);
        // The remaining time is divided by 1000 before formatting, so 90000 becomes 90.
        this.BossLeaveTime.text = Language.text("ui_boss_leave", new object[]
        {
            TimerUtils.toTimeString(this.time / 1000L)
        });
    }

    /// <summary>
    /// While the cooldown is still running, the label shows the remaining time and this method
    /// schedules itself again with DoLoop. Once nextBattleBossTime is reached, the label shows the
    /// battle text and the handler is removed.
    /// </summary>
    public void CDTime()
    {
        this.cdTime = PureSingleton<UIWorldBossDataMgr>.instance.WorldBossInfo.nextBattleBossTime - TimerManager.serviceTime;
        if (this.cdTime <= 0L)
        {
            this.FightBtnLabel.text = Language.text("ui_worldboss_battle");
            TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(this.CDTime));
        }
        else
        {
            this.FightBtnLabel.text = Language.text("ui_worldboss_cd", new object[]
            {
                TimerUtils.timeDifference(PureSingleton<UIWorldBossDataMgr>.instance.WorldBossInfo.nextBattleBossTime)
            });
            TimerBaseManager<TimerManager>.instance.DoLoop(1000, new Handler(this.CDTime), true, new object[0]);
        }
    }

    /// <summary>
    /// Looks up the monster config through the world boss config for currBossId. The first call
    /// builds the UIModel and later calls update it, so the same texture object keeps being used.
    /// </summary>
    public void SetModel()
    {
        if (this.BossModel == null)
        {
            this.BossModel = new UIModel(BaseCfgHelper<MonsterCfgHelper, MonsterCfg>.instance.GetCfg(BaseCfgHelper<WorldBossCfgHelper, WorldBossCfg>.instance.GetCfg(PureSingleton<UIWorldBossDataMgr>.instance.WorldBossInfo.currBossId).monsterId), false);
        }
        else
        {
            this.BossModel.UpdateModel(BaseCfgHelper<MonsterCfgHelper, MonsterCfg>.instance.GetCfg(BaseCfgHelper<WorldBossCfgHelper, WorldBossCfg>.instance.GetCfg(PureSingleton<UIWorldBossDataMgr>.instance.WorldBossInfo.currBossId).monsterId));
        }
    }

    /// <summary>
    /// The CDTime handler is not removed here.
    /// </summary>
    protected override void OnHidePanel()
    {
        TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(this.TimeChange));
        TimerBaseManager<TimerManager>.instance.RemoveHandler(UIWorldBossRequest.RequesrBossHP);
    }
}
