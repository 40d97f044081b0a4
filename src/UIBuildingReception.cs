/// <summary>
/// Dispatches building replies, hiding the waiting indicator unless the initial request is running.
/// Upgrade replies with a non-success result show the server's tip and stop. Otherwise the finish
/// time is stored, and the honor cost of the building's current level is read from that building's
/// config and recorded with TDGAUtil; other types record 0. Immediate-upgrade replies record
/// UIBuildingDatMgr.costDiamonds. Level and timer changes apply only on UPGRAGE_FINISH, through
/// UpgradeNow. City map pushes are stored as received.
/// </summary>
public class UIBuildingReception : NetBaseReception<UIBuildingReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        if (!GameInitRequest.isInitRequest)
        {
            UIWaiting.Hide();
        }
        switch ((BuildingCmd)mCmd)
        { 
            case BuildingCmd.BUILDING_UPGRADE:
                UIBuildingNetvo.BuildingUpgradeSVo vo = json.ToObject<UIBuildingNetvo.BuildingUpgradeSVo>() as UIBuildingNetvo.BuildingUpgradeSVo;
                if (vo.result != GameModuleConstant.SUCCESS)
                {
                    NetResultCode.TipResult(vo.result);
                    return;
                }
                PureSingleton<UIBuildingDatMgr>.instance.BuildingUpgrade(vo);
                int UseNum= 0;
                switch (vo.type)
                {
                    case BuildingType.Palace:
                        UseNum = BaseCfgHelper<PalaceCfgHelper, PalaceCfg>.instance.GetCfg(PureSingleton<UIMainCityDataMgr>.instance.buildingData.BuildingLevel[vo.type]).needHonor;
                        break;
                    case BuildingType.Ashram:
                        UseNum = BaseCfgHelper<AshramCfgHelper, AshramCfg>.instance.GetCfg(PureSingleton<UIMainCityDataMgr>.instance.buildingData.BuildingLevel[vo.type]).needHonor;
                        break;
                    case BuildingType.Hoste:
                        UseNum = BaseCfgHelper<HostelCfgHelper, HostelCfg>.instance.GetCfg(PureSingleton<UIMainCityDataMgr>.instance.buildingData.BuildingLevel[vo.type]).needHonor;
                        break;
                    case BuildingType.WareHouser:
                        UseNum = BaseCfgHelper<WareHouseCfgHelper, WareHouseCfg>.instance.GetCfg(PureSingleton<UIMainCityDataMgr>.instance.buildingData.BuildingLevel[vo.type]).needHonor;
                        break;
                    case BuildingType.WorkShop:
                        UseNum = BaseCfgHelper<WorkShopCfgHelper, WorkShopCfg>.instance.GetCfg(PureSingleton<UIMainCityDataMgr>.instance.buildingData.BuildingLevel[vo.type]).needHonor;
                        break;
                }
                TDGAUtil.OnRecordTalkingData(UseNum, "升级建筑", MoneyType.Honor);
                break;
            case BuildingCmd.UPGRADE_NOW:
                CommonResult vo1 = json.ToObject<CommonResult>();
                if (vo1.result != GameModuleConstant.SUCCESS)
                {
                    NetResultCode.TipResult(vo1.result);
                    return;
                }
                TDGAUtil.OnRecordTalkingData(PureSingleton<UIBuildingDatMgr>.instance.costDiamonds, "立即升级", MoneyType.Diamonds);
                break;
            case BuildingCmd.UPGRAGE_FINISH:
                UIBuildingNetvo.UpgradeFinishSVo vo2 = json.ToObject<UIBuildingNetvo.UpgradeFinishSVo>();
                PureSingleton<UIBuildingDatMgr>.instance.UpgradeNow(vo2);
                break;
            case BuildingCmd.PUSH_CITY_MAP:
                UIBuildingNetvo.PushCityMapSVo vo3 = json.ToObject<UIBuildingNetvo.PushCityMapSVo>();
                PureSingleton<UIBuildingDatMgr>.instance.PushCityMap(vo3);
                break;
        }
    }
}
