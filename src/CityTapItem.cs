/*
 * Wraps one selectable city-type entry. The constructor finds the selection marker, name label and
 * icon under the given object and hooks a click that posts Create_City_OnClick. UpdataItem then
 * stores the index sent by that click and sets the icon and name.
 */
using UnityEngine;

public class CityTapItem : IDispose
{
    internal GameObject go;
    UITexture icon;
    GameObject IsSelected;
    UILabel cityName;
    int index;
    public CityTapItem(GameObject go)
    {
        this.go = go;
        
        IsSelected = GameObjectUtil.FindChildGO(go.transform, "Selected");
        cityName = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "NameLabel");
        icon = GameObjectUtil.FindChildComponent<UITexture>(go.transform, "Icon");
        // The delegate reads index only when the click happens, so it sends the value from the
        // last UpdataItem call, or 0 before any call.
        MyEventListener.Get(go).onClick = delegate(GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Create_City_OnClick, index);
        };
    }
    public void UpdataItem(bool isSelected,int type)
    {
        IsSelected.SetActive(isSelected);
        index = type;
        // The icon key combines the city type with the player's own countryId, for example type 2
        // and country 3 give "CityIcon_2_3".
        icon.mainTexture = AssetMgr.LoadIcon(UIPrincipalityUtil.GetCityIcon(type,PlayerData.playerVo.countryId));
        cityName.text = BaseCfgHelper<CreateCityCfgHelper,CreateCityCfg>.instance.GetCfg(type).Name;
    }
    public void Dispose()
    {
    }
}
