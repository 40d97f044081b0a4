/*
 * Shows one city map in the change-city grid and handles its single button. UpdateItem stores the
 * config, fills in the icon, name, frame and unlock-condition text, and then calls RefreshItem.
 * RefreshItem puts the button into one of three states and sets canSwitch. The click handler reads
 * the enabled flag and canSwitch to choose its action. An owned map that is not current switches
 * the city and closes the view. An unowned map with a diamond condition asks for confirmation and
 * then buys the map.
 */
using UIFramework;
using UnityEngine;
using System;
using static SettingInfo;

public class UICityItem : GridPartItem<CityMapCfg>, IDispose
{
    CityMapCfg data;
    UITexture cityIcon;
    UILabel cityName;
    UIButton cityButton;
    UILabel cityState;
    UISprite cityIcon_Spt;
    UILabel cityCondition;
    UILabel getState;
    UISprite kuang;
    /// <summary>
    /// True only while this item's map is owned and is not the current map. The click handler uses
    /// it to tell switching from buying.
    /// </summary>
    bool canSwitch = false;
    public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        cityIcon = GameObjectUtil.FindChild(go, "CityIcon/Texture").GetComponent<UITexture>();
        cityName = GameObjectUtil.FindChild(go, "CityName/Label").GetComponent<UILabel>();
        cityButton = GameObjectUtil.FindChild(go, "SelectedBtn").GetComponent<UIButton>();
        getState = GameObjectUtil.FindChild(go, "SelectedBtn/Label").GetComponent<UILabel>();
        cityButton.state = UIButtonColor.State.Normal;
        cityIcon_Spt = cityButton.GetComponent<UISprite>();
        cityCondition = GameObjectUtil.FindChild(go, "illustrationLabel").GetComponent<UILabel>();
        kuang = go.GetComponent<UISprite>();
        // Both paths need UpdateItem to have run, because they read data.
        MyEventListener.Get(GameObjectUtil.FindChild(go, "SelectedBtn")).onClick = (g) =>
         {
             // An enabled button that cannot switch here means an unowned diamond map. Only that
             // case returns early. For any other condition, control falls through, and canSwitch
             // is false there.
             if (cityButton.enabled && !canSwitch)
             {
                 if (data.condition == Condition.Diamonds)
                 {
                     if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, data.param, true))
                     {
                         UIDialog.ShowTwoBtn(Language.text("ui_buy_maptips", data.param), () =>
                         {
                             UIMainCityRequest.BuyCity(data.id);
                         });
                     }
                     return;
                 }
             }
             if (canSwitch)
             {
                 UIMainCityRequest.SwitchCity(data.id);
                 MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.ChangeCity);
             }
         };
    }
    public override void UpdateItem(CityMapCfg item)
    {
        data = item;
        cityIcon.mainTexture = AssetMgr.LoadIcon(item.icon);
        cityName.text = item.Name;
        // The unlock-condition label is shown only for maps that are not in the owned list.
        cityCondition.gameObject.SetActive(!PureSingleton<UIMainCityDataMgr>.instance.mapData.mapList.Contains(data.id));
        // The orange frame marks the map that is currently in use, and all other maps get the grey
        // frame.
        if (data.id == PureSingleton<UIMainCityDataMgr>.instance.mapData.mapId)
        {
            kuang.spriteName = "框-条框橙";
        }
        else
        {
            kuang.spriteName = "框-条框灰";
        }
        if (item.condition == Condition.MainCityLevel)
        {
            cityCondition.text = Language.text("ui_maincity_level", data.param);
        }
        else if (item.condition == Condition.Diamonds)
        {
            cityCondition.text = Language.text("ui_buy_maincity", data.param);
        }
        RefreshItem();
    }
    public override void RefreshItem()
    {
        // Three states: the current map gets a disabled button labelled as selected; an owned map
        // gets an enabled button with canSwitch set; any other map is disabled unless it can be
        // bought with diamonds.
        if (data.id == PureSingleton<UIMainCityDataMgr>.instance.mapData.mapId)
        {
            cityButton.enabled = false;
            cityIcon_Spt.spriteName = cityButton.disabledSprite;
            getState.text = Language.text("ui_current_selected");
            canSwitch = false;
        }
        else if (PureSingleton<UIMainCityDataMgr>.instance.mapData.mapList.Contains(data.id))
        {
            cityButton.enabled = true;
            cityIcon_Spt.spriteName = cityButton.normalSprite;
            getState.text = Language.text("ui_can_selected");
            canSwitch = true;
        }
        else
        {
            cityButton.enabled = false;
            cityIcon_Spt.spriteName = cityButton.disabledSprite;
            getState.text = Language.text("ui_cannot_selected");
            // A diamond-priced map is re-enabled with a buy label while canSwitch stays false, so
            // the click handler takes the purchase path.
            if (data.condition == Condition.Diamonds)
            {
                cityButton.enabled = true;
                cityIcon_Spt.spriteName = cityButton.normalSprite;
                getState.text = Language.text("ui_buy_map");
                canSwitch = false;
            }
        }
    }
    public void Dispose()
    {
    }
}
