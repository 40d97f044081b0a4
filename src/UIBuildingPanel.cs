using System.Collections.Generic;
using UIFramework;
using UnityEngine;

/// <summary>
/// One building's view, opened from its plate or model with its BuildingType: name, level, what the
/// level gives, the gold or experience stored in the workshop or ashram, the cards resting at the
/// hostel and the upgrade button. times holds the milliseconds left of a running upgrade, 0 when none.
/// </summary>
public class UIBuildingPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate UpGrade;
    public BuildingType type;
    public long times;

    UILabel buildName;
    UILabel buildLevel;
    UILabel info;
    UILabel num;
    UILabel time;
    GameObject roleGrid;
    List<UICardItem> roles = new List<UICardItem>();

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        buildName = GameObjectUtil.FindChildComponent<UILabel>(transform, "Title/Label");
        buildLevel = GameObjectUtil.FindChildComponent<UILabel>(transform, "BuildLv");
        info = GameObjectUtil.FindChildComponent<UILabel>(transform, "Info");
        num = GameObjectUtil.FindChildComponent<UILabel>(transform, "Num");
        time = GameObjectUtil.FindChildComponent<UILabel>(transform, "UpGradeBtn/Time");
        roleGrid = GameObjectUtil.FindChildGO(transform, "RoleGrid");
    }

    /// <summary>
    /// The open parameter is the boxed BuildingType.
    /// </summary>
    public override void InitData(object par)
    {
        type = (BuildingType)par;
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "UpGradeBtn")).onClick = UpGrade;
    }

    protected override void OnShowPanel()
    {
        RefreshPanel();
    }

    public void RefreshPanel()
    {
        int level = UIMainCityDataMgr.instance.GetBuildingLv(type);
        buildLevel.text = Language.text("UI_TopBar_Lv", level);
        switch (type)
        {
            case BuildingType.Palace:
                PalaceCfg palaceCfg = BaseCfgHelper<PalaceCfgHelper, PalaceCfg>.instance.GetCfg(level);
                buildName.text = Language.text("UI_Palace_Name");
                info.text = Language.text("UI_Palace_Datails", palaceCfg.GarrisonNum, palaceCfg.shootWildNum);
                break;
            case BuildingType.Hoste:
                HostelCfg hostelCfg = BaseCfgHelper<HostelCfgHelper, HostelCfg>.instance.GetCfg(level);
                buildName.text = Language.text("UI_Hostel");
                info.text = Language.text("UI_Card_Datails", UICardDataMgr.instance.currCardLimit, TimerUtils.toTimeString(hostelCfg.resurrectionTime));
                break;
            case BuildingType.WareHouser:
                buildName.text = Language.text("UI_WareHouse_Name");
                info.text = Language.text("UI_WareHouse_Datails", UIBagDataMgr.instance.bagCount);
                break;
            case BuildingType.WorkShop:
                WorkShopCfg workshopCfg = BaseCfgHelper<WorkShopCfgHelper, WorkShopCfg>.instance.GetCfg(level);
                buildName.text = Language.text("UI_Workshop_Name");
                info.text = Language.text("UI_Workshop_details", workshopCfg.goldOutput, workshopCfg.maxGoldNum);
                break;
            case BuildingType.Ashram:
                AshramCfg ashramCfg = BaseCfgHelper<AshramCfgHelper, AshramCfg>.instance.GetCfg(level);
                buildName.text = Language.text("ui_ashram_name");
                info.text = Language.text("ui_ashram_details", ashramCfg.expOutput, ashramCfg.maxExpNum);
                break;
        }
        ChangeNum();
        UpdataRole();
        OnTimeChange();
    }

    /// <summary>
    /// The countdown of a running upgrade ticks once a second until it ends.
    /// </summary>
    public void OnTimeChange()
    {
        TimerBaseManager<TimerManager>.instance.RemoveHandler(Tick);
        Tick();
        if (times > 0)
            TimerBaseManager<TimerManager>.instance.DoLoop(1000, Tick);
    }

    void Tick()
    {
        times = UIMainCityDataMgr.instance.buildingData.BuildingTime[type] - TimerManager.serviceTime;
        if (times <= 0)
        {
            times = 0;
            TimerBaseManager<TimerManager>.instance.RemoveHandler(Tick);
        }
        time.gameObject.SetActive(times > 0);
        time.text = TimerUtils.toTimeString(times / 1000f);
    }

    /// <summary>
    /// Gold stored in the workshop or experience in the ashram, against the level's maximum.
    /// </summary>
    public void ChangeNum()
    {
        int level = UIMainCityDataMgr.instance.GetBuildingLv(type);
        if (type == BuildingType.WorkShop && UIWorkShopDatMgr.instance.ShopWorkInfo != null)
            num.text = UIWorkShopDatMgr.instance.ShopWorkInfo.currGold + "/" + BaseCfgHelper<WorkShopCfgHelper, WorkShopCfg>.instance.GetCfg(level).maxGoldNum;
        else if (type == BuildingType.Ashram && UIAshramDatMgr.instance.AshramInfo != null)
            num.text = UIAshramDatMgr.instance.AshramInfo.currExp + "/" + BaseCfgHelper<AshramCfgHelper, AshramCfg>.instance.GetCfg(level).maxExpNum;
        num.gameObject.SetActive(type == BuildingType.WorkShop || type == BuildingType.Ashram);
    }

    /// <summary>
    /// The hostel shows a card item for each card still resting.
    /// </summary>
    public void UpdataRole()
    {
        List<CardVo> rest = type != BuildingType.Hoste ? new List<CardVo>()
            : UICardDataMgr.instance.AllCardList.FindAll(a => a.restTime > TimerManager.serviceTime);
        for (int i = roles.Count; i < rest.Count; i++)
            roles.Add(CardItemUtil.GetCardItem(roleGrid));
        for (int i = 0; i < roles.Count; i++)
        {
            roles[i].go.SetActive(i < rest.Count);
            if (i < rest.Count)
                roles[i].UpdateItem(rest[i]);
        }
        roleGrid.GetComponent<UIGrid>().Reposition();
    }

    public void UpdataRole(int i)
    {
        UpdataRole();
    }

    protected override void OnHidePanel()
    {
        TimerBaseManager<TimerManager>.instance.RemoveHandler(Tick);
    }
}
