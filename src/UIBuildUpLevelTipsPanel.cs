/*
 * Shows a building's upgrade cost and its current level against its next one, and exposes that
 * cost to the level-up button's handler. InitData stores the building type. OnShowPanel reads that
 * building's level, fetches the config rows for level and level + 1, and fills the labels and
 * icons from them. Cost and time come from the current row, the after column from the next row.
 * NeedGold and NeedGlory are public so other code can check the cost after showing. If either row
 * is missing the method logs and returns, leaving the labels from the last showing.
 */
using UIFramework;
using UnityEngine;
public class UIBuildUpLevelTipsPanel : UIBasePanel
{
    /// <summary>
    /// Set from InitData; chooses which switch case OnShowPanel runs.
    /// </summary>
    public BuildingType type;
  
    UILabel buildName;
    UILabel needGold;
    UILabel needTime;
    UILabel needGlory;

    UILabel beforeLevel;
    UILabel beforeInfo;
    UITexture beforeIcon;


    UILabel afterLevle;
    UILabel afterInfo;
    UITexture afterIcon;
     
    /// <summary>
    /// Cost of the upgrade on screen, taken from the current level's row; set only when both rows
    /// exist.
    /// </summary>
    public int NeedGold;
    public int NeedGlory;
    public int level;
    

   
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }
    protected override void OnBindPanelElements()
    {
        // Paths are relative to this panel's transform and must match the prefab hierarchy.
        buildName = GameObjectUtil.FindChildComponent<UILabel>(transform, "Bj/Sprite/Label");
        needGold = GameObjectUtil.FindChildComponent<UILabel>(transform, "xinxi/Jinbi/Label");
        needGlory = GameObjectUtil.FindChildComponent<UILabel>(transform, "xinxi/Rongyao/Label");
        needTime = GameObjectUtil.FindChildComponent<UILabel>(transform, "xinxi/zhanli/Label");

        beforeLevel = GameObjectUtil.FindChildComponent<UILabel>(transform, "xinxi/Befor/BuildingLv");
        beforeInfo = GameObjectUtil.FindChildComponent<UILabel>(transform, "xinxi/Befor/Infor1");
        beforeIcon = GameObjectUtil.FindChildComponent<UITexture>(transform, "xinxi/Befor/CityIcon/Texture");

        afterLevle = GameObjectUtil.FindChildComponent<UILabel>(transform, "xinxi/After/BuildingLv");
        afterInfo = GameObjectUtil.FindChildComponent<UILabel>(transform, "xinxi/After/Infor1");
        afterIcon = GameObjectUtil.FindChildComponent<UITexture>(transform, "xinxi/After/CityIcon/Texture");
        
    }
    
    /// <summary>
    /// par is unboxed to BuildingType, so a null or unrelated boxed value throws; the type is used
    /// later in OnShowPanel.
    /// </summary>
    public override void InitData(object par)
    {
        type = (BuildingType)par;
        
    }

     
    protected override void AddDelegate()
    {
        // The value OnLevelUp holds at this moment is copied into the listener, so OnLevelUp must
        // be assigned before AddDelegate runs; a later assignment does not reach the button.
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "LevelUpBtn")).onClick = OnLevelUp;
    }
    public UIEventListener.VoidDelegate OnLevelUp;
    protected override void OnShowPanel()
    {
        // Each case follows the same steps: read the level, fetch the rows for level and level +
        // 1, stop if either is missing, then fill cost, time, before and after texts and icons.
        // Example: level 3 shows 3 and 4, with costs from row 3 and the after column from row 4.
        switch (type)
        {

            case BuildingType.Palace:
                buildName.text = Language.text("UI_Palace_Name");
                // Each case assigns level before use, so its value from a previous showing does
                // not matter.
                level = UIMainCityDataMgr.instance.buildingData.BuildingLevel[BuildingType.Palace];
                var palaceCfg = BaseCfgHelper<PalaceCfgHelper, PalaceCfg>.instance.GetCfg(level);
                // The next level config may be null at the top level; the null check covers both
                // the current and the next level rows.
                var palaceNextCfg = BaseCfgHelper<PalaceCfgHelper, PalaceCfg>.instance.GetCfg(level + 1);
                if (palaceCfg == null || palaceNextCfg == null)
                {
                    OutLog.Log(" PalaceCfg is Null, MainCity ID is" + level);
                    return;
                }
                needGlory.text = palaceCfg.needHonor.ToString();
                needTime.text = TimerUtils.toTimeString(palaceCfg.needTime);
                needGold.text = palaceCfg.needGold.ToString();
                beforeLevel.text = level.ToString();
                afterLevle.text = (level + 1).ToString();
                // Both columns use the same text key, filled with GarrisonNum and shootWildNum
                // from the current row and the next row.
                beforeInfo.text = Language.text("UI_Palace_Datails",palaceCfg.GarrisonNum,palaceCfg.shootWildNum); 
                afterInfo.text = Language.text("UI_Palace_Datails", palaceNextCfg.GarrisonNum, palaceNextCfg.shootWildNum); 
                beforeIcon.mainTexture = AssetMgr.LoadIcon(palaceCfg.buildingIcon);
                afterIcon.mainTexture = AssetMgr.LoadIcon(palaceNextCfg.buildingIcon);
                NeedGold = palaceCfg.needGold;
                NeedGlory = palaceCfg.needHonor;
                level = 0;
                break;
                
            case BuildingType.Hoste:
                buildName.text = Language.text("UI_Hostel");
                 level = UIMainCityDataMgr.instance.buildingData.BuildingLevel[BuildingType.Hoste];
                 var hostelCfg = BaseCfgHelper<HostelCfgHelper, HostelCfg>.instance.GetCfg(level);
                 var hostelNextCfg = BaseCfgHelper<HostelCfgHelper, HostelCfg>.instance.GetCfg(level + 1);
                if (hostelCfg == null || hostelNextCfg == null)
                {
                    OutLog.Log("HostelCfg is Null,Hostel ID" + level);
                    return;
                }
                needGlory.text = hostelCfg.needHonor.ToString();
                needTime.text = TimerUtils.toTimeString(hostelCfg.needTime);
                needGold.text = hostelCfg.needGold.ToString();
                beforeLevel.text = level.ToString();
                afterLevle.text = (level + 1).ToString();
                beforeIcon.mainTexture = AssetMgr.LoadIcon(hostelCfg.buildingIcon);
                afterIcon.mainTexture = AssetMgr.LoadIcon(hostelNextCfg.buildingIcon);
                // The before column shows the card limit held by UICardDataMgr, not a value from
                // the config row.
                beforeInfo.text = Language.text("UI_Card_Datails", UICardDataMgr.instance.currCardLimit, TimerUtils.toTimeString(hostelCfg.resurrectionTime));
                // The after column adds the next row's roleNum to the current card limit: a limit
                // of 20 and roleNum 5 show 25. Resurrection time comes from each row's own value.
                afterInfo.text = Language.text("UI_Card_Datails", UICardDataMgr.instance.currCardLimit + hostelNextCfg.roleNum, TimerUtils.toTimeString(hostelNextCfg.resurrectionTime));
                NeedGold = hostelCfg.needGold;
                NeedGlory = hostelCfg.needHonor;

                break;
            case BuildingType.WareHouser:
                buildName.text = Language.text("UI_WareHouse_Name");
                level = UIMainCityDataMgr.instance.buildingData.BuildingLevel[BuildingType.WareHouser];
                var wareCfg = BaseCfgHelper<WareHouseCfgHelper, WareHouseCfg>.instance.GetCfg(level);
                var wareNextCfg = BaseCfgHelper<WareHouseCfgHelper, WareHouseCfg>.instance.GetCfg(level + 1);
                if (wareCfg == null || wareNextCfg == null)
                {
                    OutLog.Log("WareHouseCfg is Null,WareHouse ID" + level);
                    return;
                }
                needGlory.text = wareCfg.needHonor.ToString();
                needTime.text = TimerUtils.toTimeString(wareCfg.needTime);
                needGold.text = wareCfg.needGold.ToString();
                beforeLevel.text = level.ToString();
                afterLevle.text = (level + 1).ToString();
                beforeIcon.mainTexture = AssetMgr.LoadIcon(wareCfg.buildingIcon);
                afterIcon.mainTexture = AssetMgr.LoadIcon(wareNextCfg.buildingIcon);
                // The before column shows bagCount from UIBagDataMgr rather than a value from the
                // current row.
                beforeInfo.text = Language.text("UI_WareHouse_Datails", UIBagDataMgr.instance.bagCount);
                // The next row's capacity is added to the current bag count, so a count of 100 and
                // a capacity of 20 show 120.
                afterInfo.text = Language.text("UI_WareHouse_Datails", UIBagDataMgr.instance.bagCount + wareNextCfg.capacity);
                NeedGold = wareCfg.needGold;
                NeedGlory = wareCfg.needHonor;
                break;
            case BuildingType.WorkShop:
                buildName.text = Language.text("UI_Workshop_Name");
                  level = UIMainCityDataMgr.instance.buildingData.BuildingLevel[BuildingType.WorkShop];
                var workshopCfg = BaseCfgHelper<WorkShopCfgHelper, WorkShopCfg>.instance.GetCfg(level);
                var workshopNextCfg = BaseCfgHelper<WorkShopCfgHelper, WorkShopCfg>.instance.GetCfg(level + 1);
                if (workshopCfg == null || workshopNextCfg == null)
                {
                    OutLog.Log(" WorkShopCfg is Null,WorkShop ID " + level);
                    return;
                }
                needGlory.text = workshopCfg.needHonor.ToString();
                needTime.text = TimerUtils.toTimeString(workshopCfg.needTime);
                needGold.text = workshopCfg.needGold.ToString();
                beforeLevel.text = level.ToString();
                afterLevle.text = (level + 1).ToString();
                beforeIcon.mainTexture = AssetMgr.LoadIcon(workshopCfg.buildingIcon);
                afterIcon.mainTexture = AssetMgr.LoadIcon(workshopNextCfg.buildingIcon);
                // Unlike the hostel and warehouse cases, output and maximum gold are shown as
                // stated in each row, not added to a current value.
                beforeInfo.text = Language.text("UI_Workshop_details", workshopCfg.goldOutput, workshopCfg.maxGoldNum);
                afterInfo.text = Language.text("UI_Workshop_details", workshopNextCfg.goldOutput, workshopNextCfg.maxGoldNum);
                NeedGold = workshopCfg.needGold;
                NeedGlory = workshopCfg.needHonor;
                break;
            case BuildingType.Ashram:
                buildName.text = Language.text("ui_ashram_name");
                 level = UIMainCityDataMgr.instance.buildingData.BuildingLevel[BuildingType.Ashram];
                var smithyCfg = BaseCfgHelper<AshramCfgHelper, AshramCfg>.instance.GetCfg(level);
                var smithyNextCfg = BaseCfgHelper<AshramCfgHelper, AshramCfg>.instance.GetCfg(level + 1);
                if (smithyCfg == null || smithyNextCfg == null)
                {
                    OutLog.Log("AshramCfg is Null,Ashram ID" + level);
                    return;
                }

                needGlory.text = smithyCfg.needHonor.ToString();
                needTime.text = TimerUtils.toTimeString(smithyCfg.needTime);
                needGold.text = smithyCfg.needGold.ToString();
                beforeLevel.text = level.ToString();
                afterLevle.text = (level + 1).ToString();
                beforeIcon.mainTexture = AssetMgr.LoadIcon(smithyCfg.buildingIcon);
                afterIcon.mainTexture = AssetMgr.LoadIcon(smithyNextCfg.buildingIcon);
                // Experience output and maximum come straight from each row, as for the workshop.
                beforeInfo.text = Language.text("ui_ashram_details", smithyCfg.expOutput, smithyCfg.maxExpNum);
                afterInfo.text = Language.text("ui_ashram_details", smithyNextCfg.expOutput, smithyNextCfg.maxExpNum);
                NeedGold = smithyCfg.needGold;
                NeedGlory = smithyCfg.needHonor;

                break;
            // Any other type leaves every label and the cost fields as they were.
            default:
                break;

        }
    }
    protected override void OnHidePanel()
    {
        base.OnHidePanel();
    }
}
