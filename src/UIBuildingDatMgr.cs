/// <summary>
/// Applies building replies to shared state. BuildingUpgrade stores the finish time in the
/// main-city building data and in the matching SettingData field, then notifies timers, tips and
/// effects. UpgradeNow, called for finished upgrades, writes the new level and clears both timers.
/// It updates hostel and warehouse limits, posts palace refreshes, and opens the first popup whose
/// triggerArg "type_level" matches. For example, "1_5" fires for building type 1 at level 5.
/// costDiamonds is set by UIBuildingLogic and read by UIBuildingReception.
/// </summary>
public class UIBuildingDatMgr : PureSingleton<UIBuildingDatMgr>, IDispose
{
    internal UIBuildingNetvo.PushCityMapSVo cityMap;
    //立即升级用的钻石 
    internal int costDiamonds;
    internal bool isJinduChange;
    public UIBuildingDatMgr()
    {
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }

    public void PushCityMap(UIBuildingNetvo.PushCityMapSVo vo)
    {
        cityMap = vo;
    }

    public void BuildingUpgrade(UIBuildingNetvo.BuildingUpgradeSVo vo)
    {
        PureSingleton<UIMainCityDataMgr>.instance.buildingData.BuildingTime[vo.type]= vo.finishTime;
        switch (vo.type)
        {
            case BuildingType.Palace:
                SettingData.setting.PalaceBuildingTime = vo.finishTime;
                break;
            case BuildingType.Hoste:
                SettingData.setting.HosteBuildingTime = vo.finishTime;
                break;
            case BuildingType.WorkShop:
                SettingData.setting.WorkShopBuildingTime = vo.finishTime;
                break;
            case BuildingType.Ashram:
                SettingData.setting.AshramBuildingTime = vo.finishTime;
                break;
            case BuildingType.WareHouser:
                SettingData.setting.WareHouserBuildingTime = vo.finishTime;
                break;
        }
        MessageCenter.PostMessage(EMessage.Building_TimeChange);
        MessageCenter.PostMessage(EMessage.Building_Tips_Change);
        MessageCenter.PostMessage(EMessage.Building_Fx_Dazao, vo.type);
    }


    public void UpgradeNow(UIBuildingNetvo.UpgradeFinishSVo vo)
    {
        PureSingleton<UIMainCityDataMgr>.instance.buildingData.BuildingLevel[vo.type]= vo.level;
        PureSingleton<UIMainCityDataMgr>.instance.buildingData.BuildingTime[vo.type] = 0;
        MessageCenter.PostMessage(EMessage.Building_Chanege, (int)vo.type);
        switch (vo.type)
        {
            case BuildingType.Palace:
                MessageCenter.PostMessage(EMessage.BuidingData_Set);
                MessageCenter.PostMessage(EMessage.Level_Refresh);
                MessageCenter.PostMessage(EMessage.Locke_Level_Refresh);
                SettingData.setting.PalaceBuildingTime = 0;
                break;
            case BuildingType.Hoste:
                PureSingleton<UICardDataMgr>.instance.currCardLimit = vo.currRoleLimit;
                SettingData.setting.HosteBuildingTime = 0;
                break;
            case BuildingType.WareHouser:
                PureSingleton<UIBagDataMgr>.instance.bagCount = vo.currPackageLimit;
                SettingData.setting.WareHouserBuildingTime = 0;
                break;
            case BuildingType.WorkShop:
                SettingData.setting.WorkShopBuildingTime = 0;
                break;
            case BuildingType.Ashram:
                SettingData.setting.AshramBuildingTime = 0;
                break;
        }
        MessageCenter.PostMessage(EMessage.Building_Refresh);
        MessageCenter.PostMessage(EMessage.Building_Tips_Change);
        JudgePopup((int)vo.type, vo.level);
    }
    private void JudgePopup(int buildingType, int level)
    {

        var pops = BaseCfgHelper<PopupCfgHelper, PopupCfg>.instance.GetCfgByType(TriggerType.BuildingLv);
        for (int i = 0; i < pops.Count; i++)
        {
            var pop = pops[i];
            string[] Str = pop.triggerArg.Split('_');
            if (int.Parse(Str[0]) == buildingType && int.Parse(Str[1]) == level)
            {
                PureSingleton<UIPopupDataMgr>.instance.OpenView(pop);
                break;
            }
        }
    }
    public void Dispose()
    {
        
    }
}
