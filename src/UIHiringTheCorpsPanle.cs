/*
 * Shows the active mercenary hire. OnShowPanel reads UIHireCorpsDataMgr.mercenaryInfo, looks up
 * its MercenaryCfg by timeId and fills the cost, the description and the auto-renew toggle. It
 * then runs Time once and every 1000 ms to advance the progress bar, until Hide removes that
 * handler. The toggle sends its value as an auto-continuation request, and the back button asks
 * for confirmation before it claims the mercenary reward. UITimeTpyItem is a selectable duration
 * entry that posts Selected_Hire_Time with its config id.
 */
using UIFramework;
using UnityEngine;

public class UIHiringTheCorpsPanle : UIBasePanel
{
    private UILabel time;
    private UISprite costIcon;
    private UILabel cost;
    private GameObject isCanRenew;
    private UIToggle CanRenew;

    private UISprite jinduFill;
    private UILabel jinduText;
    private UILabel info;

    private UIHireCorpsNetVo.GetMercenaryInfoSVo hireCorpsVo;
    private MercenaryCfg cfg;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        time = GameObjectUtil.FindChildComponent<UILabel>(transform, "TimeTpys1/Label");
        cost = GameObjectUtil.FindChildComponent<UILabel>(transform, "Inanout/Commission/jinbi/Label");
        isCanRenew = GameObjectUtil.FindChildGO(transform, "Toggle");
        CanRenew = GameObjectUtil.FindChildComponent<UIToggle>(transform, "Toggle");
        jinduFill = GameObjectUtil.FindChildComponent<UISprite>(transform, "Jindu/Jindu (1)/tiao");
        jinduText = GameObjectUtil.FindChildComponent<UILabel>(transform, "Jindu/valueLabel");
        info = GameObjectUtil.FindChildComponent<UILabel>(transform, "Inanout/Output/Label");
        costIcon = GameObjectUtil.FindChildComponent<UISprite>(transform, "Inanout/Commission/jinbi");

        MyEventListener.Get(isCanRenew).onClick = g =>
        {
            UIHireCorpsRequest.AutoContinuation(CanRenew.value);
        };
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "GoBackBtn")).onClick = g =>
        {
            UIDialog.ShowTwoBtn(Language.text("UI_HireCorps_Back"),
                () =>
                {
                    UIHireCorpsRequest.GetMercenaryReward();
                });
        };
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Explain")).onClick = g =>
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.HireCorpsRule);
        };
    }

    protected override void OnShowPanel()
    {
        hireCorpsVo = PureSingleton<UIHireCorpsDataMgr>.instance.mercenaryInfo;
        cfg = BaseCfgHelper<MercenaryCfgHelper, MercenaryCfg>.instance.GetCfg(hireCorpsVo.timeId);
        costIcon.spriteName = UIIconUtil.GetMoneyIcon(cfg.costType);
        cost.text = cfg.Commission.ToString();
        // The renew toggle appears only for configurations whose costType is 2.
        isCanRenew.SetActive(cfg.costType == 2);
        CanRenew.value = hireCorpsVo.isRenew;
        info.text = cfg.Des;
        // Time is called once directly, so the bar is correct before the first loop tick.
        Time();
        TimerManager.instance.DoLoop(1000, Time);
    }

    public void Time()
    {
        var aa = TimerUtils.timeDifferenceInt(hireCorpsVo.endTime);
        // cfg.time times 60 is the full duration, and per is the elapsed share of it. For example,
        // cfg.time 120 gives 7200; with aa at 1800, per is (7200-1800)/7200 = 0.75 and the label
        // shows "75%".
        var per =(float) (cfg.time * 60 - aa) / (float)(cfg.time * 60);
        jinduFill.fillAmount = per;
        jinduText.text = (int) (per * 100) + "%";
    }

    public override void Hide()
    {
        base.Hide();
        // The loop started in OnShowPanel is removed here; without this, Time would keep running
        // after the panel is hidden.
        TimerManager.instance.RemoveHandler(Time);
    }
}

public class UITimeTpyItem
{
    internal GameObject go;
    internal int id;
    private UILabel timeName;
    private GameObject Selected;

    public UITimeTpyItem(GameObject go)
    {
        this.go = go;
        Selected = GameObjectUtil.FindChildGO(go.transform, "Selected");
        timeName = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "Label");
        MyEventListener.Get(go).onClick = g =>
        {
            MessageCenter.PostMessage(EMessage.Selected_Hire_Time, id);
        };
    }

    public void UpdateItem(int id)
    {
        this.id = id;
        var cfg = BaseCfgHelper<MercenaryCfgHelper, MercenaryCfg>.instance.GetCfg(id);
        // The label receives cfg.time divided by 60, so a cfg.time of 120 shows as 2.
        timeName.text = Language.text("UI_HiringTime", cfg.time / 60);
    }

    public void SelectedItem(bool isSelest)
    {
        Selected.SetActive(isSelest);
    }
}
