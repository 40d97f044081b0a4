/*
 * Decodes each principality reply from its server json. For replies to a request it also parses
 * clientJson into the same payload type the request methods build, to learn which city, country or
 * player the reply concerns. Most cases check the result code first, then show the failure tip and
 * return without touching cached data. On success they hand the data to the principality data
 * manager, or change the player record and post refresh messages. The city-info, city-change,
 * queue-size and create-or-destroy cases apply their data without a result check.
 */
using UnityEngine;
using LitJson;

public class UIPrincipalityReception : NetBaseReception<UIPrincipalityReception>, INetReception
{
    public UIPrincipalityReception() { }

    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        PrincipalityCmd cmd = (PrincipalityCmd)mCmd;
        // The waiting indicator is hidden only for command values below 10000 and only outside the
        // initial request phase; other commands leave it alone.
        if (!GameInitRequest.isInitRequest && (int)cmd < 10000)
            UIWaiting.Hide();
        switch (cmd)
        {
            case PrincipalityCmd.GET_COUNTRY_INFO:
                {
                    UIPrincipalityNetVo.EnterCountrySVo countryVo = Util.ToObject<UIPrincipalityNetVo.EnterCountrySVo>(json);
                    if (countryVo.result != EResultCode.success)
                    {
                        NetResultCode.TipResult(countryVo.result);
                        return;
                    }
                    // counrtyId from the request lets the data manager tell whether the viewed
                    // country is the player's own.
                    UIPrincipalityNetVo.GetCountryInfoCVo myVo = Util.ToObject<UIPrincipalityNetVo.GetCountryInfoCVo>(clientJson);
                    PureSingleton<UIPrincipalityDataMgr>.instance.GetCountryInfoVo(countryVo, myVo.counrtyId);
                }
                break;
            case PrincipalityCmd.ENTER_COUNTRY:
                {
                    UIPrincipalityNetVo.EnterCountrySVo countryVo = Util.ToObject<UIPrincipalityNetVo.EnterCountrySVo>(json);
                    if (countryVo.result != EResultCode.success)
                    {
                        NetResultCode.TipResult(countryVo.result);
                        return;
                    }
                    MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.PrincipalityInfo);
                    UIPrincipalityNetVo.EnterCountryCVo myVo = Util.ToObject<UIPrincipalityNetVo.EnterCountryCVo>(clientJson);
                    // countryId is set before GetCountryInfoVo, so that method's own-country check
                    // matches and Refresh_My_Country is posted after joining.
                    PlayerData.playerVo.countryId = myVo.counrtyId;
                    PureSingleton<UIPrincipalityDataMgr>.instance.GetCountryInfoVo(countryVo, myVo.counrtyId);

                    UIDialog.Show(Language.text("ui_join_succes"));

                }
                break;
            case PrincipalityCmd.EXIT_COUNTRY:
                {
                    CommonResult result = Util.ToObject<CommonResult>(json);
                    if (result.result != EResultCode.success)
                    {
                        NetResultCode.TipResult(result.result);
                        return;
                    }
                    // Leaving writes 0 as the player's countryId, and the refresh that follows
                    // runs with the cleared id.
                    PlayerData.playerVo.countryId = 0;
                    MessageCenter.PostMessage(EMessage.Refresh_My_Country);
                    MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.PrincipalityInfo);
                }
                break;
            case PrincipalityCmd.ENTER_BIG_MAP:
                {
                    // The whole payload replaces the cached big map, which discards cities
                    // appended by earlier drags.
                    UIPrincipalityNetVo.EnterBigMapSVo enterBigMapVo = Util.ToObject<UIPrincipalityNetVo.EnterBigMapSVo>(json);
                    if (enterBigMapVo.result != EResultCode.success)
                    {
                        NetResultCode.TipResult(enterBigMapVo.result);
                        return;
                    }
                    PureSingleton<UIPrincipalityDataMgr>.instance.SetBigMapData(enterBigMapVo);
                }
                break;
            case PrincipalityCmd.BUILD_CITY:
                {
                    CommonResult result = Util.ToObject<CommonResult>(json);
                    if (result.result != EResultCode.success)
                    {
                        NetResultCode.TipResult(result.result);
                        return;
                    }
                    UIPrincipalityNetVo.BuildCityCVo myVo = Util.ToObject<UIPrincipalityNetVo.BuildCityCVo>(clientJson);
                    // A successful build sends a fresh city-info request for that cityIndex under
                    // the player's current country. The GET_CITY_INFO reply then fills the cache
                    // and opens the city view.
                    UIPrincipalityRequest.GetCityInfo(PlayerData.playerVo.countryId, myVo.cityIndex);
                }
                break;
            case PrincipalityCmd.GET_CITY_INFO:
                {
                    // There is no result check in this case: infoVo goes straight to the data
                    // manager, which posts Refresh_My_CityInfo and opens the city view.
                    UIPrincipalityNetVo.GetCityInfoSVo getCityInfoSVo = Util.ToObject<UIPrincipalityNetVo.GetCityInfoSVo>(json);
                    PureSingleton<UIPrincipalityDataMgr>.instance.GetCityInfo(getCityInfoSVo.infoVo);
                }
                break;
            case PrincipalityCmd.DRAG_MAP:
                {
                    UIPrincipalityNetVo.DragMapSVo needList = Util.ToObject<UIPrincipalityNetVo.DragMapSVo>(json);
                    if (needList.result != EResultCode.success)
                    {
                        NetResultCode.TipResult(needList.result);
                        return;

                    }
                    // The returned batch is appended to the cached big-map city list and posted to
                    // listeners.
                    PureSingleton<UIPrincipalityDataMgr>.instance.OnDragMap(needList);
                }
                break;
            case PrincipalityCmd.CHECK_RANKS:
                {
                    // The reply is cached as the attack queue, and the team view is opened with
                    // it.
                    UIPrincipalityNetVo.CheckRanksSVo vo = Util.ToObject<UIPrincipalityNetVo.CheckRanksSVo>(json);
                    if (vo.result != EResultCode.success)
                    {
                        NetResultCode.TipResult(vo.result);
                        return;
                    }
                    PureSingleton<UIPrincipalityDataMgr>.instance.LookAttackRanks(vo);
                }
                break;
            case PrincipalityCmd.PLAY_RANKS:
                {
                    CommonResult result = Util.ToObject<CommonResult>(json);
                    if (result.result != EResultCode.success)
                    {
                        NetResultCode.TipResult(result.result);
                        return;
                    }
                    UIPrincipalityNetVo.PlayRanksCVo myVo = Util.ToObject<UIPrincipalityNetVo.PlayRanksCVo>(clientJson);

                    // The kicked player is found by the playerId sent in the request. That entry
                    // is removed from the cached attack queue, the same list the team panel shows,
                    // before Refresh_Att_Item is posted.
                    int index = PureSingleton<UIPrincipalityDataMgr>.instance.AttackRanksVo.ranksList.FindIndex(
                        (UIPrincipalityNetVo.DefenseVo a) => { return a.playerId == myVo.playerId; });

                    PureSingleton<UIPrincipalityDataMgr>.instance.AttackRanksVo.ranksList.Remove(
                        PureSingleton<UIPrincipalityDataMgr>.instance.AttackRanksVo.ranksList[index]);
                    MessageCenter.PostMessage(EMessage.Refresh_Att_Item);
                }
                break;
            case PrincipalityCmd.CREATE_CITY:
                {
                    UIPrincipalityNetVo.CreateCitySVo CreateCity = Util.ToObject<UIPrincipalityNetVo.CreateCitySVo>(json);
                    if (CreateCity.result != EResultCode.success)
                    {
                        NetResultCode.TipResult(CreateCity.result);
                        return;
                    }
                    // The create view is hidden before OnCreate updates the map data and posts
                    // Country_OnCreateCity.
                    MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.CreateCity);
                    PureSingleton<UIPrincipalityDataMgr>.instance.OnCreate(CreateCity);
                }
                break;
            case PrincipalityCmd.CALL_ATK_CITY:
                {
                    UIPrincipalityNetVo.CallAtkCitySVo callAtkCity = Util.ToObject<UIPrincipalityNetVo.CallAtkCitySVo>(json);
                    if (callAtkCity.result != EResultCode.success)
                    {
                        NetResultCode.TipResult(callAtkCity.result);
                        return;
                    }
                    UIPrincipalityNetVo.CallAtkCityCVo myVo = Util.ToObject<UIPrincipalityNetVo.CallAtkCityCVo>(clientJson);
                    // For the player's own call, the queue size is passed as 1 and the caller as
                    // the player's own guid; the assist case takes these values from the reply
                    // instead.
                    PureSingleton<UIPrincipalityDataMgr>.instance.OnCallAtack(myVo.cityIndex, callAtkCity.atkTime, 1, PlayerData.playerVo.guid);
                }
                break;
            case PrincipalityCmd.ASSISTS:
                {
                    UIPrincipalityNetVo.AssistsSVo callAtkCity = Util.ToObject<UIPrincipalityNetVo.AssistsSVo>(json);
                    if (callAtkCity.result != EResultCode.success)
                    {
                        NetResultCode.TipResult(callAtkCity.result);
                        return;
                    }
                    UIPrincipalityNetVo.AssistsCVo myVo = Util.ToObject<UIPrincipalityNetVo.AssistsCVo>(clientJson);
                    // endTime, ranksNum and playerId come from the server reply, while the city
                    // index comes from the player's own request.
                    PureSingleton<UIPrincipalityDataMgr>.instance.OnCallAtack(myVo.cityIndex, callAtkCity.endTime, callAtkCity.ranksNum, callAtkCity.playerId);
                }
                break;
            case PrincipalityCmd.GARRISON_CITY:
                {
                    UIPrincipalityNetVo.GarrisonCitySVo GarrisonCity = Util.ToObject<UIPrincipalityNetVo.GarrisonCitySVo>(json);
                    if (GarrisonCity.result != EResultCode.success)
                    {
                        NetResultCode.TipResult(GarrisonCity.result);
                        return;
                    }
                    UIPrincipalityNetVo.GarrisonCityCVo myVo = Util.ToObject<UIPrincipalityNetVo.GarrisonCityCVo>(clientJson);
                    // citiIndex is read as spelled in the request payload, and getRewardTime
                    // becomes the big map's finishTime.
                    PureSingleton<UIPrincipalityDataMgr>.instance.GarrisonCity(myVo.citiIndex, GarrisonCity.getRewardTime);
                }
                break;
            case PrincipalityCmd.WITHDRAW_CITY:
                {
                    CommonResult result = Util.ToObject<CommonResult>(json);
                    if (result.result != EResultCode.success)
                    {
                        NetResultCode.TipResult(result.result);
                        return;
                    }
                    // Withdrawal carries no data; the data manager clears the defended-city fields
                    // itself.
                    PureSingleton<UIPrincipalityDataMgr>.instance.OnWithDraw();
                }
                break;
            case PrincipalityCmd.PUSH_CITY_CHANGE:
                {
                    UIPrincipalityNetVo.PushCityChangeVo CreateCity = Util.ToObject<UIPrincipalityNetVo.PushCityChangeVo>(json);
                    // This case reads only the server json, with no result check and no
                    // clientJson.
                    PureSingleton<UIPrincipalityDataMgr>.instance.OnChange(CreateCity);
                }
                break;
            case PrincipalityCmd.PUSH_PLAY_RANKS:
                {
                    UIPrincipalityNetVo.PushPlayRanksSVo ranksNum = Util.ToObject<UIPrincipalityNetVo.PushPlayRanksSVo>(json);
                    // Only the queue size on the cached big map changes here; no city entry is
                    // touched.
                    PureSingleton<UIPrincipalityDataMgr>.instance.BigMapData.ranksNum = ranksNum.ranksNum;
                    MessageCenter.PostMessage(EMessage.Refresh_My_State);
                }
                break;
            case PrincipalityCmd.GET_GARRISON_REWARD:
                {
                    UIPrincipalityNetVo.GarrisonCitySVo GarrisonCity = Util.ToObject<UIPrincipalityNetVo.GarrisonCitySVo>(json);
                    if (GarrisonCity.result != EResultCode.success)
                    {
                        NetResultCode.TipResult(GarrisonCity.result);
                        return;
                    }
                    // The new finishTime is stored and the refresh posted before the reward
                    // lookup, so both take effect even when the lookup below fails and returns
                    // early.
                    PureSingleton<UIPrincipalityDataMgr>.instance.BigMapData.finishTime = GarrisonCity.getRewardTime;
                    MessageCenter.PostMessage(EMessage.Refresh_My_State);
                    // The defended city is found through the player record's defenCityId, matched
                    // against cityId rather than cityIndex.
                    UIPrincipalityNetVo.CityVo myCityVo = PureSingleton<UIPrincipalityDataMgr>.instance.BigMapData.cityList.Find((UIPrincipalityNetVo.CityVo a) =>
                    {
                        return a.cityId == PlayerData.playerVo.defenCityId;
                    });
                    if (myCityVo == null)
                    {
                        OutLog.Log("CityVo Is Null,UIPrincipalityReception");
                        return;
                    }
                    // The reward row is the config entry for this city's type whose level equals
                    // the city's level. If none matches, a log line is written and no reward view
                    // opens.
                    CityCfg cityCfg = CityCfgHelper.instance.GetCfgByType(myCityVo.cityType).Find((CityCfg a) => { return a.level == myCityVo.cityLevel; });
                    if (cityCfg == null)
                    {
                        OutLog.Log("CityCfg Is Null,UIPrincipalityReception");
                        return;
                    }

                    UIGetItemMgr.OpenView(cityCfg.RewardItem);
                }
                break;
            case PrincipalityCmd.DISBAND:
                {
                    // Only failure is handled in this case; a successful disband changes nothing
                    // here.
                    CommonResult result = Util.ToObject<CommonResult>(json);
                    if (result.result != EResultCode.success)
                    {
                        NetResultCode.TipResult(result.result);
                        return;
                    }
                }
                break;
            case PrincipalityCmd.CREATE_DESTROY_CITY:
                {
                    UIPrincipalityNetVo.CreateDestroyCitySVo CreateCity = Util.ToObject<UIPrincipalityNetVo.CreateDestroyCitySVo>(json);
                    // This is handled like a city change: any entry with the same cityIndex is
                    // replaced and Country_OnCreateCity is posted, without touching the player's
                    // own fields.
                    PureSingleton<UIPrincipalityDataMgr>.instance.PushCreate(CreateCity);
                }
                break;
            case PrincipalityCmd.PLAY_CITY:
                {
                    CommonResult result = Util.ToObject<CommonResult>(json);
                    if (result.result != EResultCode.success)
                    {
                        NetResultCode.TipResult(result.result);
                        return;
                    }
                    UIPrincipalityNetVo.PlayCityCVo myVo = Util.ToObject<UIPrincipalityNetVo.PlayCityCVo>(clientJson);

                    // Mirrors PLAY_RANKS, but works on the cached city info's defense list, finds
                    // the player by the playerId sent in the request, and refreshes the city info
                    // view.
                    int index = PureSingleton<UIPrincipalityDataMgr>.instance.CityInfoVo.defenseList.FindIndex(
                        (UIPrincipalityNetVo.DefenseVo a) => { return a.playerId == myVo.playerId; });

                    PureSingleton<UIPrincipalityDataMgr>.instance.CityInfoVo.defenseList.Remove(
                        PureSingleton<UIPrincipalityDataMgr>.instance.CityInfoVo.defenseList[index]);
                    MessageCenter.PostMessage(EMessage.Refresh_My_CityInfo);
                }
                break;
        }
    }
}
