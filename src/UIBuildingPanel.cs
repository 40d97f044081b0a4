/*
 * InitData stores the building type, and each show calls RefreshPanel. RefreshPanel fills the
 * name, level and info by type, then calls OnTimeChange, ChangeNum and UpdataRole, and each of
 * these checks the type for itself. The upgrade countdown is CheckTime, repeated once a second
 * through TimerManager. It stops when the time runs out, when the panel hides, or when it is
 * destroyed.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

/// <summary>
/// One building of the player's city, opened with its BuildingType: name, level, icon and what the
/// level gives; a running upgrade with its countdown and the diamonds that finish it now; for the
/// workshop and the ashram the stored gold or experience against the store, with a button to
/// collect it; for the hostel the cards resting there.
/// </summary>
public class UIBuildingPanel : UIBasePanel
{
    /// <summary>
    /// Read once, in AddDelegate, where its current value is copied into the button's listener. A
    /// delegate assigned after that never reaches the button.
    /// </summary>
    public UIEventListener.VoidDelegate UpGrade;
    public BuildingType type;
    /// <summary>
    /// Milliseconds left of the running upgrade; 0 when none runs.
    /// </summary>
    public long times;

    UILabel buildName;
    UILabel buildLv;
    UILabel buildInfo;
    UITexture buildIcon;

    GameObject timePart;
    UILabel timeLabel;
    UILabel nowCost;

    GameObject jindu;
    UISprite jinduFill;
    UILabel jinduLabel;

    GameObject role;
    UILabel roleNum;
    GameObject roleGrid;
    /// <summary>
    /// Card items made by UpdataRole; each call destroys them all and builds them again.
    /// </summary>
    List<UICardItem> roleItems = new List<UICardItem>();

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        buildName = GameObjectUtil.FindChildComponent<UILabel>(transform, "Bj/Sprite/Label");
        buildLv = GameObjectUtil.FindChildComponent<UILabel>(transform, "xinxi/BuildingLv");
        buildInfo = GameObjectUtil.FindChildComponent<UILabel>(transform, "xinxi/Infor1");
        buildIcon = GameObjectUtil.FindChildComponent<UITexture>(transform, "xinxi/CityIcon/Texture");

        timePart = GameObjectUtil.FindChildGO(transform, "Time");
        timeLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "Time/Label");
        nowCost = GameObjectUtil.FindChildComponent<UILabel>(transform, "Time/Diamonds/Label");

        jindu = GameObjectUtil.FindChildGO(transform, "Jindu");
        jinduFill = GameObjectUtil.FindChildComponent<UISprite>(transform, "Jindu/tiao");
        jinduLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "Jindu/Label");

        role = GameObjectUtil.FindChildGO(transform, "Role");
        roleNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "Role/Label");
        roleGrid = GameObjectUtil.FindChildGO(transform, "Role/Panel/Grid");
    }

    public override void InitData(object par)
    {
        // par is unboxed to BuildingType, so a null or unrelated value throws here.
        type = (BuildingType)par;
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "LevelUpBtn")).onClick = UpGrade;
        // Only the workshop and the ashram send a request. For other types a click does nothing,
        // and their bar is hidden at the end of RefreshPanel.
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Jindu/GetBtn")).onClick = g =>
        {
            if (type == BuildingType.WorkShop)
            {
                UIWorkShiopRequest.GetGold();
            }
            else if (type == BuildingType.Ashram)
            {
                UIAshramRequest.GetEXP();
            }
        };
    }

    protected override void OnShowPanel()
    {
        RefreshPanel();
    }

    public void RefreshPanel()
    {
        int level = UIMainCityDataMgr.instance.GetBuildingLv(type);
        buildLv.text = Language.text("UI_TopBar_Lv", level);
        // Any other building type leaves the name and info from the last building shown. A level
        // with no config row keeps the old icon and info.
        switch (type)
        {
            case BuildingType.Palace:
                buildName.text = Language.text("UI_Palace_Name");
                var palaceCfg = BaseCfgHelper<PalaceCfgHelper, PalaceCfg>.instance.GetCfg(level);
                if (palaceCfg != null)
                    ShowInfo(palaceCfg.buildingIcon, Language.text("UI_Palace_Datails", palaceCfg.GarrisonNum, palaceCfg.shootWildNum));
                break;
            case BuildingType.Hoste:
                buildName.text = Language.text("UI_Hostel");
                var hostelCfg = BaseCfgHelper<HostelCfgHelper, HostelCfg>.instance.GetCfg(level);
                if (hostelCfg != null)
                    ShowInfo(hostelCfg.buildingIcon, Language.text("UI_Card_Datails", UICardDataMgr.instance.currCardLimit, TimerUtils.toTimeString(hostelCfg.resurrectionTime)));
                break;
            case BuildingType.WareHouser:
                buildName.text = Language.text("UI_WareHouse_Name");
                var wareCfg = BaseCfgHelper<WareHouseCfgHelper, WareHouseCfg>.instance.GetCfg(level);
                if (wareCfg != null)
                    ShowInfo(wareCfg.buildingIcon, Language.text("UI_WareHouse_Datails", UIBagDataMgr.instance.bagCount));
                break;
            case BuildingType.WorkShop:
                buildName.text = Language.text("UI_Workshop_Name");
                var workshopCfg = BaseCfgHelper<WorkShopCfgHelper, WorkShopCfg>.instance.GetCfg(level);
                if (workshopCfg != null)
                    ShowInfo(workshopCfg.buildingIcon, Language.text("UI_Workshop_details", workshopCfg.goldOutput, workshopCfg.maxGoldNum));
                break;
            case BuildingType.Ashram:
                buildName.text = Language.text("ui_ashram_name");
                var ashramCfg = BaseCfgHelper<AshramCfgHelper, AshramCfg>.instance.GetCfg(level);
                if (ashramCfg != null)
                    ShowInfo(ashramCfg.buildingIcon, Language.text("ui_ashram_details", ashramCfg.expOutput, ashramCfg.maxExpNum));
                break;
        }
        // ChangeNum returns early for other types, so the bar stays hidden with stale values.
        jindu.SetActive(type == BuildingType.WorkShop || type == BuildingType.Ashram);
        role.SetActive(type == BuildingType.Hoste);
        OnTimeChange();
        ChangeNum();
        UpdataRole();
    }

    private void ShowInfo(string icon, string info)
    {
        buildIcon.mainTexture = AssetMgr.LoadIcon(icon);
        buildInfo.text = info;
    }

    /// <summary>
    /// The upgrade's finish time changed: the countdown restarts, ticking each second until it
    /// runs out.
    /// </summary>
    public void OnTimeChange()
    {
        // CheckTime runs first so that times is current before deciding whether a loop is needed.
        CheckTime();
        if (times > 0)
        {
            // With coverBefore true, a CheckTime handler that is already waiting is replaced
            // rather than doubled. Calling this again therefore keeps a single loop, whose first
            // tick comes 1000 ms later.
            TimerManager.instance.DoLoop(1000, CheckTime, true);
        }
    }

    private void CheckTime()
    {
        long finishTime = UIMainCityDataMgr.instance.buildingData.BuildingTime[type];
        // Milliseconds left, never below 0. For example, finish 65000 and server time 5000 give
        // 60000, while a finish already passed gives 0.
        times = finishTime > TimerManager.serviceTime ? finishTime - TimerManager.serviceTime : 0;
        timePart.SetActive(times > 0);
        if (times > 0)
        {
            timeLabel.text = TimerUtils.GetTimeDifference(finishTime, true);
            // Seconds left divided by the rule, rounded up. For example, 61500 ms with a rule of
            // 10 gives 6.15, shown as 7.
            nowCost.text = Mathf.CeilToInt(times / 1000f / WorldRule.Immediately_upgrade_cd_cost).ToString();
        }
        else
        {
            // A finished countdown removes its own loop. AdvanceTime has already scheduled the
            // next run, and removal marks the handler so that run never comes.
            TimerManager.instance.RemoveHandler(CheckTime);
        }
    }

    /// <summary>
    /// The stored gold of the workshop or experience of the ashram, against the store of its level.
    /// </summary>
    public void ChangeNum()
    {
        int current, max;
        int level = UIMainCityDataMgr.instance.GetBuildingLv(type);
        if (type == BuildingType.WorkShop)
        {
            var cfg = BaseCfgHelper<WorkShopCfgHelper, WorkShopCfg>.instance.GetCfg(level);
            current = UIWorkShopDatMgr.instance.ShopWorkInfo.currGold;
            // A level without a config row gives max 0, which makes the fill 0.
            max = cfg == null ? 0 : cfg.maxGoldNum;
        }
        else if (type == BuildingType.Ashram)
        {
            var cfg = BaseCfgHelper<AshramCfgHelper, AshramCfg>.instance.GetCfg(level);
            current = UIAshramDatMgr.instance.AshramInfo.currExp;
            max = cfg == null ? 0 : cfg.maxExpNum;
        }
        else
        {
            return;
        }
        // Fraction of the store filled. For example, 300 stored of 1000 gives 0.3.
        jinduFill.fillAmount = max > 0 ? (float)current / max : 0;
        jinduLabel.text = TextUtil.GetProgressText(current, max);
    }

    /// <summary>
    /// The cards resting at the hostel, one card item each.
    /// </summary>
    public void UpdataRole()
    {
        if (type != BuildingType.Hoste)
            return;
        // Old items go first, so repeated calls do not pile up cards.
        roleItems.ForEach(a => GameObjectUtil.Destroy(a.go));
        roleItems.Clear();
        // Ids with no CardVo are skipped, so the count shown can be lower than cardList's length.
        foreach (long id in UIMainCityDataMgr.instance.buildingData.cardList)
        {
            CardVo vo = UICardDataMgr.instance.GetCardOnly(id);
            if (vo == null)
                continue;
            UICardItem item = CardItemUtil.GetCardItem(roleGrid);
            item.UpdateItem(vo);
            roleItems.Add(item);
        }
        roleNum.text = roleItems.Count.ToString();
        // NGUI rearranges the grid's children on its next update.
        UIGrid grid = roleGrid.GetComponent<UIGrid>();
        if (grid != null)
            grid.repositionNow = true;
    }

    /// <summary>
    /// Rebuilds the whole hostel list, the same as UpdataRole().
    /// </summary>
    public void UpdataRole(int cardId)
    {
        UpdataRole();
    }

    protected override void OnHidePanel()
    {
        // The countdown stops while the panel is hidden; the next show restarts it through
        // RefreshPanel.
        TimerManager.instance.RemoveHandler(CheckTime);
    }

    void OnDestroy()
    {
        // TimerManager outlives the panel, so its loop must not call CheckTime on a destroyed
        // panel.
        TimerManager.instance.RemoveHandler(CheckTime);
    }
}
