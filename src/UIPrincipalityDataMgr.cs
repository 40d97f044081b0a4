/*
 * Caches the principality replies the network reception passes in, and turns each update into a
 * view opening or a posted message for the panels. The big-map payload set by SetBigMapData is the
 * shared state: the create, change, drag, call-attack, withdraw and garrison methods all edit its
 * cityList or its own-city fields, so that payload must be set first. City entries are matched by
 * cityIndex, and the create and change paths replace any entry with the same index instead of
 * adding a second one.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPrincipalityDataMgr : PureSingleton<UIPrincipalityDataMgr>,IDispose
{
    internal UIPrincipalityNetVo.EnterCountrySVo CountryVo;
    internal UIPrincipalityNetVo.EnterBigMapSVo BigMapData;
    internal UIPrincipalityNetVo.GetCityInfoVo CityInfoVo;
    internal UIPrincipalityNetVo.CheckRanksSVo AttackRanksVo;
    public UIPrincipalityDataMgr()
    {
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }

    public void GetCountryInfoVo(UIPrincipalityNetVo.EnterCountrySVo vo, int id)
    {
        CountryVo = vo;

        PureSingleton<OpenViewMgr>.instance.OpenView(UIFramework.EPanelID.Principality);
        PureSingleton<OpenViewMgr>.instance.OpenView(UIFramework.EPanelID.PrincipalityInfo);
        // The caller passes the id that was asked about. Refresh_My_Country is posted only when
        // that id matches the player's own countryId, so viewing another country opens the views
        // without that refresh.
        if (id == PlayerData.playerVo.countryId)
        {
            MessageCenter.PostMessage(EMessage.Refresh_My_Country);
        }
    }
    public void Dispose()
    {

    }

    internal void SetBigMapData(UIPrincipalityNetVo.EnterBigMapSVo enterBigMap)
    {
        BigMapData = enterBigMap;
        PureSingleton<OpenViewMgr>.instance.OpenView(UIFramework.EPanelID.MaxMap);
    }

    internal void GetCityInfo(UIPrincipalityNetVo.GetCityInfoVo vo)
    {
        CityInfoVo = vo; 

        MessageCenter.PostMessage(EMessage.Refresh_My_CityInfo);
        PureSingleton<OpenViewMgr>.instance.OpenView(UIFramework.EPanelID.CityInfo);
    }

    /// <summary>
    /// 当拖动大地图时，加载周围数据
    /// </summary>
    internal void OnDragMap(UIPrincipalityNetVo.DragMapSVo dragMap)
    {
        // Received cities are appended as they arrive, without the remove-by-cityIndex step used
        // in OnCreate and OnChange. Listeners get only the new batch, not the whole list.
        BigMapData.cityList.AddRange(dragMap.cityList);
        MessageCenter.PostMessage(EMessage.Country_OnDragMap, dragMap.cityList);
    }

    internal void LookAttackRanks(UIPrincipalityNetVo.CheckRanksSVo vo)
    {
        AttackRanksVo = vo;
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.CityAttItam, AttackRanksVo);
    }

    internal void OnCreate(UIPrincipalityNetVo.CreateCitySVo CreateCity)
    {
        // Remove-then-add replaces the entry for this cityIndex: an existing city at index 85 is
        // dropped and the new vo added, which keeps one entry per index.
        BigMapData.cityList.RemoveAll((UIPrincipalityNetVo.CityVo a) => { return a.cityIndex == CreateCity.cityVo.cityIndex; });
        BigMapData.cityList.Add(CreateCity.cityVo);
        // Besides updating the list, creating one's own city makes it the defended city and copies
        // its country and index onto the player record.
        BigMapData.cityType = CreateCity.cityVo.cityType;
        BigMapData.defenCity = CreateCity.cityVo.cityId;
        BigMapData.defenCityIndex = CreateCity.cityVo.cityIndex;
        BigMapData.finishTime = CreateCity.getResouresTime;
        PlayerData.playerVo.countryId = CreateCity.cityVo.countryId;
        PlayerData.playerVo.cityIndex = CreateCity.cityVo.cityIndex;
        MessageCenter.PostMessage(EMessage.Country_OnCreateCity, CreateCity.cityVo);
    }

    internal void PushCreate(UIPrincipalityNetVo.CreateDestroyCitySVo CreateCity)
    {
        BigMapData.cityList.RemoveAll((UIPrincipalityNetVo.CityVo a) => { return a.cityIndex == CreateCity.cityVo.cityIndex; });
        BigMapData.cityList.Add(CreateCity.cityVo);
        MessageCenter.PostMessage(EMessage.Country_OnCreateCity, CreateCity.cityVo);

    }
    internal void OnChange(UIPrincipalityNetVo.PushCityChangeVo CreateCity)
    {
        BigMapData.cityList.RemoveAll((UIPrincipalityNetVo.CityVo a) => { return a.cityIndex == CreateCity.cityVo.cityIndex; });
        BigMapData.cityList.Add(CreateCity.cityVo);
        MessageCenter.PostMessage(EMessage.Country_OnCityChange, CreateCity.cityVo);
    }

    /// <summary>
    /// 呼叫攻城
    /// </summary>
    internal void OnCallAtack(int cityIndex, long endTime, int ranksNum, long playeId)
    {

        // Both the player's own call (queue size 1, own guid) and an assist (server values) arrive
        // here. The city must already be in cityList; otherwise only an error is logged and
        // nothing is posted.
        UIPrincipalityNetVo.CityVo vo = BigMapData.cityList.Find(
            (UIPrincipalityNetVo.CityVo a) => { return a.cityIndex == cityIndex; });
        if (vo != null)
        {
            vo.ranksNum = ranksNum;
            vo.status = 1;
            BigMapData.endTime = endTime;
            BigMapData.defenCityIndex = vo.cityIndex;
            BigMapData.defenCity = vo.cityId;
            BigMapData.cityType = vo.cityType;
            BigMapData.playeId = playeId;
            BigMapData.ranksNum = ranksNum;
            MessageCenter.PostMessage(EMessage.Country_OnAttack, vo);
        }
        else
        {
            OutLog.LogError("CallAttack Send index is null. cityIndex=" + cityIndex);
        }

    }

    /// <summary>
    /// 城撤退
    /// </summary>
    internal void OnWithDraw()
    {
        // The index is read before the reset below sets defenCityIndex to -1, which this method
        // treats as no defended city. cityVo stays null when there was none or it is missing from
        // the list, and that null is still posted.
        int lastIndex = BigMapData.defenCityIndex;
        UIPrincipalityNetVo.CityVo cityVo = null;
        if (lastIndex != -1)
        {
            cityVo = BigMapData.cityList.Find(
          (UIPrincipalityNetVo.CityVo a) => { return a.cityIndex == lastIndex; });
        }
        BigMapData.endTime = 0;
        BigMapData.defenCityIndex = -1;
        BigMapData.defenCity = 0;
        BigMapData.cityType = 0;
        BigMapData.playeId = 0;
        BigMapData.finishTime = 0;
        BigMapData.ranksNum = 0;

        MessageCenter.PostMessage(EMessage.Country_OnWithDraw, cityVo);
    }
    /// <summary>
    /// 城驻扎
    /// </summary>
    internal void GarrisonCity(int cityIndex, long endTime)
    {
        // Unlike OnCallAtack, only finishTime and the defended-city fields change here; endTime,
        // playeId and ranksNum keep their current values.
        UIPrincipalityNetVo.CityVo vo = BigMapData.cityList.Find(
            (UIPrincipalityNetVo.CityVo a) => { return a.cityIndex == cityIndex; });
        if (vo != null)
        {
            BigMapData.finishTime = endTime;
            BigMapData.defenCityIndex = vo.cityIndex;
            BigMapData.defenCity = vo.cityId;
            BigMapData.cityType = vo.cityType;
            MessageCenter.PostMessage(EMessage.Country_OnGarrison, vo);
        }
        else
        {
            OutLog.LogError("GarrisonCity Send index is null.");
        }

    }
}
