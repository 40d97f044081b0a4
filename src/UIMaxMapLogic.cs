/*
 * Wires the big-map panel. Its buttons request team ranks, attack the player's stored defend city
 * and collect garrison rewards. The observer hooks route map drag, menu, selection and city-change
 * messages to panel methods. The create, attack, withdraw, garrison and destroy city messages all
 * share the panel's OnCreateCity handler, and the own-state and defend-city change messages both
 * go to RefreshMyState. Each add has a matching removal with the same message, generic types and
 * handler.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UIMaxMapLogic : UIBaseLogic<UIMaxMapPanel>
{
    public UIMaxMapLogic()
        : base()
    { }
    protected override void InitPanel()
    {
        panel.OnLookTeam = g =>
        {
            // Only sends the request; any result reaches the panel outside this handler.
            UIPrincipalityRequest.CheckRanks();
        };
        panel.OnAttack = g =>
        {
            // Find returns null when defenCity is not in cityList; the stored target is then not
            // updated.
            UIPrincipalityNetVo.CityVo vo = PureSingleton<UIPrincipalityDataMgr>.instance.BigMapData.cityList.Find(a => a.cityId == PureSingleton<UIPrincipalityDataMgr>.instance.BigMapData.defenCity);
            if (vo != null)
            {
                battle.CountryBattleDataMgr.instance.AttackCountry = vo.countryId;
                battle.CountryBattleDataMgr.instance.AttackCityId=vo.cityId;
            }
            // The attack request is sent even when the lookup above found nothing; it always uses
            // the defend city id straight from BigMapData.
            battle.CountryBattleRequest.Attack(PureSingleton<UIPrincipalityDataMgr>.instance.BigMapData.defenCity);
        };
        panel.OnGetReward = g =>
        {
            UIPrincipalityRequest.GetGarrisonReward();
        };
        panel.AddObserver = delegate
        {
            MessageCenter.AddMessage<List<UIPrincipalityNetVo.CityVo>>(EMessage.Country_OnDragMap, panel.OnDragMap);
            // The menu message goes to the panel's mapMenuView, not to the panel itself, and the
            // remove hook names the same view, so the view must not be replaced while subscribed.
            MessageCenter.AddMessage<UIPrincipalityNetVo.CityVo>(EMessage.Country_OpenMenu, panel.mapMenuView.UpdateView);
            // Selection changes carry both a city and a bool, so this subscription and its removal
            // use the two-argument generic form.
            MessageCenter.AddMessage<UIPrincipalityNetVo.CityVo, bool>(EMessage.City_Chose_Change, panel.ChoseCity);
            // Drag events pass the dragged object and a Vector2, and the end of a drag passes only
            // the object.
            MessageCenter.AddMessage<GameObject, Vector2>(EMessage.Country_MapOnDrag, panel.MapOnDrag);
            MessageCenter.AddMessage<GameObject>(EMessage.Country_MapOnDragOver, panel.MapDragOver);

            MessageCenter.AddMessage<UIPrincipalityNetVo.CityVo>(EMessage.Country_OnCreateCity, panel.OnCreateCity);
            MessageCenter.AddMessage<UIPrincipalityNetVo.CityVo>(EMessage.Country_OnCityChange, panel.OnCityChange);
            // Attack, withdraw, garrison and destroy all reuse OnCreateCity, so changing that
            // handler changes how all five city events refresh the map.
            MessageCenter.AddMessage<UIPrincipalityNetVo.CityVo>(EMessage.Country_OnAttack, panel.OnCreateCity);
            MessageCenter.AddMessage<UIPrincipalityNetVo.CityVo>(EMessage.Country_OnWithDraw, panel.OnCreateCity);
            MessageCenter.AddMessage<UIPrincipalityNetVo.CityVo>(EMessage.Country_OnGarrison, panel.OnCreateCity);
            MessageCenter.AddMessage<UIPrincipalityNetVo.CityVo>(EMessage.Country_OnDestory, panel.OnCreateCity);
            MessageCenter.AddMessage(EMessage.Refresh_My_State, panel.RefreshMyState);
            // Two different messages share RefreshMyState, so a change of defend city refreshes
            // the player state just as a direct state refresh does.
            MessageCenter.AddMessage(EMessage.Player_DeFenCity_Change, panel.RefreshMyState);
        };
        panel.RemoveObserver = delegate
        {
            MessageCenter.RemoveMessage<List<UIPrincipalityNetVo.CityVo>>(EMessage.Country_OnDragMap, panel.OnDragMap);
            MessageCenter.RemoveMessage<UIPrincipalityNetVo.CityVo>(EMessage.Country_OpenMenu, panel.mapMenuView.UpdateView);
            MessageCenter.RemoveMessage<UIPrincipalityNetVo.CityVo, bool>(EMessage.City_Chose_Change, panel.ChoseCity);
            MessageCenter.RemoveMessage<GameObject, Vector2>(EMessage.Country_MapOnDrag, panel.MapOnDrag);
            MessageCenter.RemoveMessage<GameObject>(EMessage.Country_MapOnDragOver, panel.MapDragOver);
            MessageCenter.RemoveMessage<UIPrincipalityNetVo.CityVo>(EMessage.Country_OnCreateCity, panel.OnCreateCity);
            MessageCenter.RemoveMessage<UIPrincipalityNetVo.CityVo>(EMessage.Country_OnCityChange, panel.OnCityChange);
            MessageCenter.RemoveMessage<UIPrincipalityNetVo.CityVo>(EMessage.Country_OnAttack, panel.OnCreateCity);
            MessageCenter.RemoveMessage<UIPrincipalityNetVo.CityVo>(EMessage.Country_OnWithDraw, panel.OnCreateCity);
            MessageCenter.RemoveMessage<UIPrincipalityNetVo.CityVo>(EMessage.Country_OnGarrison, panel.OnCreateCity);
            MessageCenter.RemoveMessage<UIPrincipalityNetVo.CityVo>(EMessage.Country_OnDestory, panel.OnCreateCity);
            MessageCenter.RemoveMessage(EMessage.Refresh_My_State, panel.RefreshMyState);
            MessageCenter.RemoveMessage(EMessage.Player_DeFenCity_Change, panel.RefreshMyState);

        };

    }




}
