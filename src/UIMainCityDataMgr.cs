/*
 * Keeps main city state from server responses: building data, map info and the offline reward.
 * Each change is announced through MessageCenter so that open views can refresh. The handlers that
 * change buildingData require SetBuildingData to have set it first.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMainCityDataMgr : PureSingleton<UIMainCityDataMgr>
{
    public bool isGameing;
    internal UIMainCityNetVo.BuildingInfoSVo buildingData;
    public UIMainCityNetVo.OffLineRewardSVo rewardVo;
    internal UIMainCityNetVo.GetMapInfoSVo mapData;

    public List<ItemData> offData = new List<ItemData>();

    public void GetMapData(UIMainCityNetVo.GetMapInfoSVo data) {
        mapData = data;
        MessageCenter.PostMessage(EMessage.Open_View,UIFramework.EPanelID.ChangeCity);
    }

    public void SetBuildingData(UIMainCityNetVo.BuildingInfoSVo data)
    {
        buildingData = data;
        MessageCenter.PostMessage(EMessage.BuidingData_Set);
    }

    public void MainCityUpgrade(long finishedTime)
    {
        buildingData.palaceTime = finishedTime;
        MessageCenter.PostMessage(EMessage.Building_TimeChange);
    }

    internal void SwitchCity(int switchTime,int currentMap)
    {
        buildingData.currSwitchNum = switchTime;
        buildingData.mapId = currentMap;
        // Switches the city using the map id that was just stored.
        PureSingleton<UIMainCityUtil>.instance.SwitchCity(buildingData.mapId,false);
    }

    internal void MainCityUpgradeFinished(int level)
    {
        buildingData.level = level;
        buildingData.palaceTime = 0;
        // Keeps the top-level level and palace time in step with the Palace entries of the
        // per-building tables.
        buildingData.BuildingLevel[BuildingType.Palace] = level;
        buildingData.BuildingTime[BuildingType.Palace] = 0;
        MessageCenter.PostMessage(EMessage.Building_Refresh);
    }

    internal void GetOffLineReward(UIMainCityNetVo.OffLineRewardSVo data)
    {        
        rewardVo = data;
        // offData is cleared and refilled with this reward's gold and team-exp amounts before the
        // get-item view opens.
        offData.Clear();
        offData.Add(new ItemData(MoneyType.Gold, data.goldNum));
        offData.Add(new ItemData(MoneyType.TeamExp, data.expNum));
        UIGetItemMgr.OpenView(offData);
        // Collecting the reward empties the workshop gold and ashram exp counters and hides two
        // building tips.
        PureSingleton<UIWorkShopDatMgr>.instance.ShopWorkInfo.currGold = 0;
        PureSingleton<UIAshramDatMgr>.instance.AshramInfo.currExp = 0;
        MessageCenter.PostMessage(EMessage.Building_Hide_Tips, 2);
        MessageCenter.PostMessage(EMessage.Building_Hide_Tips, 3);
    }

    public int GetBuildingLv(BuildingType type)
    {
        // Returns 0 when the building data, its level table or the requested entry is missing.
        if (buildingData == null || buildingData.BuildingLevel == null || !buildingData.BuildingLevel.ContainsKey(type))
            return 0;
        return buildingData.BuildingLevel[type];
    }
}
