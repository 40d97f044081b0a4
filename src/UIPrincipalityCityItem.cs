/*
 * Wraps one map cell's city prefab and one capital prefab. A city item shows an icon, level, name
 * and status marker from a CityVo, and treats cityId -1 as an empty cell. It posts messages on
 * click, re-posts drag events as messages, and arms a one-shot timer that reports when the city's
 * destroyTime is reached. A capital item shows a country's icon and name, and answers a click with
 * a text that depends on whether it is the player's own country.
 */
using UIFramework;
using UnityEngine;

public class UIPrincipalityCityItem
{
    internal UIPrincipalityNetVo.CityVo CurrentVo;
    internal GameObject go;
    UITexture CityIcon;
    UILabel CityLv;
    UILabel CityName;
    GameObject Name;
    GameObject State1;
    UILabel AttackNum;

    GameObject State2;

    GameObject State3;
    GameObject isSelected;
    public UIPrincipalityCityItem(GameObject go)
    {
        this.go = go;
        CityIcon = GameObjectUtil.FindChildComponent<UITexture>(go, "CityIcon");
        CityLv = GameObjectUtil.FindChildComponent<UILabel>(go, "CityLv");
        Name = GameObjectUtil.FindChild(go, "Name");
        CityName = GameObjectUtil.FindChildComponent<UILabel>(go, "Name/Label");
        State1 = GameObjectUtil.FindChild(go, "State/State1");
        AttackNum = GameObjectUtil.FindChildComponent<UILabel>(State1, "Label");
        State2 = GameObjectUtil.FindChild(go, "State/State2");
        State3 = GameObjectUtil.FindChild(go, "State/State3");
        isSelected = GameObjectUtil.FindChild(go, "click");

        // On an empty cell while the player holds a defended city, only the selection message is
        // sent and the menu is not opened.
        MyEventListener.Get(CityIcon.gameObject).onClick =
            (GameObject g) =>
            {
                if (CurrentVo.cityId == -1 && PureSingleton<UIPrincipalityDataMgr>.instance.BigMapData.defenCity != 0)
                {
                    MessageCenter.PostMessage(EMessage.City_Chose_Change, CurrentVo, false);
                    return;
                }
                MessageCenter.PostMessage(EMessage.Country_OpenMenu, CurrentVo);
                MessageCenter.PostMessage(EMessage.City_Chose_Change, CurrentVo, false);
            };
        // Drags that start on the icon are re-posted as messages carrying the same arguments.
        MyEventListener.Get(CityIcon.gameObject).onDrag = (GameObject g, Vector2 b) =>
        {
            MessageCenter.PostMessage(EMessage.Country_MapOnDrag, g, b);
        };
        MyEventListener.Get(CityIcon.gameObject).onDragOver = (GameObject g) =>
        {
            MessageCenter.PostMessage(EMessage.Country_MapOnDragOver, g);
        };
    }
    /// <summary>
    /// The highlight is cleared on every update, so refreshing an item drops its selection.
    /// </summary>
    public void UpdateItem(UIPrincipalityNetVo.CityVo city)
    {
        CurrentVo = city;
        Selected(false);
        if (city.cityId == -1)
        {
            UpdateItem();
            return;
        }
        Name.SetActive(true);
        // A city at level 0 uses icon type 0, whatever its cityType is.
        CityIcon.mainTexture = AssetMgr.LoadIcon(UIPrincipalityUtil.GetCityIcon(city.cityLevel == 0 ? 0 : city.cityType, city.countryId));
        CityLv.text = UICardUtil.GetLevelText(city.cityLevel);
        CityName.text = UIPrincipalityUtil.GetCityName(city.cityId);
        // Status 1 shows teams against the maximum, and status 2 shows State3. State2 appears only
        // for status 0 when this cell is the player's defended city.
        State1.SetActive(city.status == 1);
        if (city.status == 1)
        {
            AttackNum.text = Language.text("UI_GG_CityState1", city.ranksNum, WorldRule.country_city_CallAttack_max_num);
        }
        State3.SetActive(city.status == 2);
        State2.SetActive(city.status == 0 && PureSingleton<UIPrincipalityDataMgr>.instance.BigMapData.defenCity == city.cityId);


        // A future destroyTime arms DestroyCity once, after the remaining time. A past or absent
        // one removes any pending call, so an item reused for another city does not fire for the
        // old one.
        if (city.destroyTime > 0)
        {
            long remainTime = city.destroyTime - TimerManager.serviceTime;
            if (remainTime > 0)
            {
                TimerManager.instance.DoOnce((int)remainTime, DestroyCity, true);
            }
            else
            {
                TimerManager.instance.RemoveHandler(DestroyCity);
            }
        }
        else
        {
            TimerManager.instance.RemoveHandler(DestroyCity);
        }
    }

    /// <summary>
    /// If this was the player's defended city, the defended city is cleared in the shared data,
    /// with defenCityIndex set to -1, before the destroy message is posted.
    /// </summary>
    private void DestroyCity()
    {
        if (CurrentVo.cityId == PureSingleton<UIPrincipalityDataMgr>.instance.BigMapData.defenCity)
        {
            PureSingleton<UIPrincipalityDataMgr>.instance.BigMapData.defenCity = 0;
            PureSingleton<UIPrincipalityDataMgr>.instance.BigMapData.defenCityIndex = -1;
        }
        MessageCenter.PostMessage(EMessage.Country_OnDestory, CurrentVo);
    }

    public void Selected(bool isOpen)
    {
        isSelected.SetActive(isOpen);
    }
    /// <summary>
    /// Empty-cell view: clears every visual and cancels any pending destroy timer.
    /// </summary>
    public void UpdateItem()
    {
        CityIcon.mainTexture = null;
        Name.SetActive(false);
        CityLv.text = string.Empty;
        State1.SetActive(false);
        State2.SetActive(false);
        State3.SetActive(false);

        TimerManager.instance.RemoveHandler(DestroyCity);
    }
}

public class UIPrincipalityCountryItem
{
    UITexture CityIcon;
    UILabel CityName;
    CountryCfg cfg;
    public UIPrincipalityCountryItem(GameObject go)
    {
        CityIcon = GameObjectUtil.FindChildComponent<UITexture>(go, "CityIcon");
        CityName = GameObjectUtil.FindChildComponent<UILabel>(go, "Name/Label");

        MyEventListener.Get(CityIcon.gameObject).onDrag = (GameObject g, Vector2 b) =>
        {
            MessageCenter.PostMessage(EMessage.Country_MapOnDrag, g, b);
        };
        MyEventListener.Get(CityIcon.gameObject).onDragOver = (GameObject g) =>
        {
            MessageCenter.PostMessage(EMessage.Country_MapOnDragOver, g);
        };
        // cfg is read when the click happens, so UpdateItem must have run before the first click.
        MyEventListener.Get(CityIcon.gameObject).onClick =
            (GameObject g) =>
            {
                if (cfg.id == PlayerData.playerVo.countryId)
                {
                    UIDialog.JustShowText("UI_Capital_My");
                }
                else
                {
                    UIDialog.JustShowText("UI_Capital_On_Click");
                }

            };
    }

    public void UpdateItem(CountryCfg country)
    {
        CityIcon.mainTexture = AssetMgr.LoadIcon(country.icon);
        CityName.text = country.Name;
        cfg = country;
    }
}
