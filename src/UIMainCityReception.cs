/*
 * Handles replies and pushes for the main city module. It dispatches on the command id and hands
 * the parsed data to the main city data manager. For replies that carry a result code, a non-zero
 * code shows its tip and stops handling. During game initialization, the building info reply also
 * starts the initial load.
 */
using UnityEngine;

public class UIMainCityReception : NetBaseReception<UIMainCityReception>, INetReception {
	public void ProcessNetMessage (int mCmd, string json, string clientJson) {
		// The waiting indicator shown by the requests is hidden on every reply except during the
		// initial requests.
		if(!GameInitRequest.isInitRequest){
			UIWaiting.Hide();
		}
		switch ((UIMainCityCmd)mCmd) {
		case UIMainCityCmd.UPGRADE:
			UIMainCityNetVo.upgradePalaceSVo vo = Util.ToObject<UIMainCityNetVo.upgradePalaceSVo>(json);
			if(vo.result != 0){
				NetResultCode.TipResult(vo.result);
				return;
			}
			PureSingleton<UIMainCityDataMgr>.instance.MainCityUpgrade(vo.finishTime);
			break;
		case UIMainCityCmd.SWITCH_CITY_MAP:
			UIMainCityNetVo.SwitchCitySVo switchCity = Util.ToObject<UIMainCityNetVo.SwitchCitySVo>(json);
			if(switchCity.result != 0){
				NetResultCode.TipResult(switchCity.result);
				return;
			}
			PureSingleton<UIMainCityDataMgr>.instance.SwitchCity(switchCity.SwitchNum, switchCity.mapId);
			break;
		case UIMainCityCmd.BUY_CITY_MAP:
			// This reply holds only a result, so the bought map id is read from the client JSON.
			// It is added to the owned map list before Map_Change is posted.
			CommonResult buy = Util.ToObject<CommonResult>(json);
			if(buy.result != 0){
				NetResultCode.TipResult(buy.result);
				return;
			}
			UIMainCityNetVo.BuyMapCVo cVo = Util.ToObject<UIMainCityNetVo.BuyMapCVo>(clientJson);
			PureSingleton<UIMainCityDataMgr>.instance.mapData.mapList.Add(cVo.mapId);
			MessageCenter.PostMessage(EMessage.Map_Change);
			TDGAUtil.OnRecordTalkingData(cVo);
			break;
		case UIMainCityCmd.UPGRADE_NOW:
			// On success nothing more is done here; only a failure code gets handled.
			CommonResult buyed = Util.ToObject<CommonResult>(json);
			if(buyed.result != 0){
				NetResultCode.TipResult(buyed.result);
				return;
			}
			break;
		case UIMainCityCmd.GET_BUILDING_INFO:
			// No result code is checked for this reply. During initialization it marks the player
			// as in the main city and in their own city before LoadMain, so MainSceneMgr builds
			// the player's own models.
			UIMainCityNetVo.BuildingInfoSVo buildingInfo = Util.ToObject<UIMainCityNetVo.BuildingInfoSVo>(json);
			PureSingleton<UIMainCityDataMgr>.instance.SetBuildingData(buildingInfo);
			if(GameInitRequest.isInitRequest){
				PureSingleton<battle.HBattleActorMgr>.instance.Init();
				PureSingleton<BattleFlagMgr>.instance.Init();
				PureSingleton<UIMainCityUtil>.instance.IsInMainCity = true;
				PureSingleton<UIMainCityUtil>.instance.IsInMyCity = true;
				GameInitRequest.LoadMain();
			}
			break;
		case UIMainCityCmd.GET_MAP_INFO:
			UIMainCityNetVo.GetMapInfoSVo GetMap = Util.ToObject<UIMainCityNetVo.GetMapInfoSVo>(json);
			PureSingleton<UIMainCityDataMgr>.instance.GetMapData(GetMap);
			break;
		case UIMainCityCmd.PUSH_UPGRADE_FINISH:
			UIMainCityNetVo.PushUpgradeFinishSVo push = Util.ToObject<UIMainCityNetVo.PushUpgradeFinishSVo>(json);
			PureSingleton<UIMainCityDataMgr>.instance.MainCityUpgradeFinished(push.level);
			break;
		case UIMainCityCmd.PUSH_OFFLINE_REWARD:
			UIMainCityNetVo.OffLineRewardSVo offLineRewardSVo = Util.ToObject<UIMainCityNetVo.OffLineRewardSVo>(json);
			PureSingleton<UIMainCityDataMgr>.instance.GetOffLineReward(offLineRewardSVo);
			break;
		case UIMainCityCmd.GET_EVENT_REWARD:
			CommonResult eventRewardSVo = Util.ToObject<CommonResult>(json);
			if(eventRewardSVo.result != 0){
				NetResultCode.TipResult(eventRewardSVo.result);
				return;
			}
			MessageCenter.PostMessage(EMessage.MainCity_OnGetEventReward);
			break;
		}
	}
}
