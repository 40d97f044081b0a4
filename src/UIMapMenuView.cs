using UIFramework;
using UnityEngine;

/// <summary>
/// The menu of the big map (node MapMenu) for the clicked cell. An empty cell offers to found a
/// city; a city of the player's country can be looked at, garrisoned or left; a city of another
/// country can be attacked, or assisted when a siege from the player's country is on.
/// </summary>
public class UIMapMenuView
{
    internal GameObject go;
    UILabel cityName;
    GameObject createBtn;
    GameObject lookBtn;
    GameObject garrisonBtn;
    GameObject withdrawBtn;
    GameObject attackBtn;
    GameObject assistBtn;
    UIPrincipalityNetVo.CityVo city;

    public UIMapMenuView(GameObject go)
    {
        this.go = go;
        cityName = GameObjectUtil.FindChildComponent<UILabel>(go, "NameLabel");
        createBtn = GameObjectUtil.FindChild(go, "CreateBtn");
        lookBtn = GameObjectUtil.FindChild(go, "LookBtn");
        garrisonBtn = GameObjectUtil.FindChild(go, "GarrisonBtn");
        withdrawBtn = GameObjectUtil.FindChild(go, "WithdrawBtn");
        attackBtn = GameObjectUtil.FindChild(go, "AttackBtn");
        assistBtn = GameObjectUtil.FindChild(go, "AssistBtn");

        MyEventListener.Get(createBtn).onClick = g => OnMenu(() =>
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.CreateCity, city.cityIndex));
        // The city info view opens when the reply comes, as the other country views do.
        MyEventListener.Get(lookBtn).onClick = g => OnMenu(() =>
        {
            OpenViewMgr.instance.AddView(EPanelID.CityInfo);
            UIPrincipalityRequest.GetCityInfo(city.countryId, city.cityIndex);
        });
        MyEventListener.Get(garrisonBtn).onClick = g => OnMenu(() =>
            UIPrincipalityRequest.GarrisonCity(city.cityIndex));
        MyEventListener.Get(withdrawBtn).onClick = g => OnMenu(() =>
            UIPrincipalityRequest.WithdrawCity());
        MyEventListener.Get(attackBtn).onClick = g => OnMenu(() =>
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.CallAttackCity, city.countryId, city.cityIndex, city.cityId));
        MyEventListener.Get(assistBtn).onClick = g => OnMenu(() =>
            UIPrincipalityRequest.Assists(city.cityIndex));
        MyEventListener.Get(GameObjectUtil.FindChild(go, "CloseBtn")).onClick = g => HideView();
    }

    private void OnMenu(Handler action)
    {
        action();
        HideView();
    }

    public void HideView()
    {
        go.SetActive(false);
        if (city != null)
        {
            MessageCenter.PostMessage(EMessage.City_Chose_Change, city, true);
        }
        city = null;
    }

    public void UpdateView(UIPrincipalityNetVo.CityVo vo)
    {
        city = vo;
        go.SetActive(true);
        UIPrincipalityNetVo.EnterBigMapSVo map = PureSingleton<UIPrincipalityDataMgr>.instance.BigMapData;
        bool isEmpty = vo.cityId == -1;
        bool isMyCountry = !isEmpty && vo.countryId == PlayerData.playerVo.countryId;
        cityName.text = isEmpty ? string.Empty : UIPrincipalityUtil.GetCityName(vo.cityId);

        createBtn.SetActive(isEmpty && map.defenCity == 0);
        lookBtn.SetActive(isMyCountry);
        garrisonBtn.SetActive(isMyCountry && map.defenCity == 0 && vo.status == 0);
        withdrawBtn.SetActive(!isEmpty && map.defenCity == vo.cityId);
        attackBtn.SetActive(!isEmpty && !isMyCountry && map.defenCity == 0 && vo.status == 0);
        assistBtn.SetActive(!isEmpty && !isMyCountry && map.defenCity == 0 && vo.status == 1
            && vo.callAtkPlayerCountryId == PlayerData.playerVo.countryId);
    }
}
