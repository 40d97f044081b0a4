using System.Collections.Generic;
using UIFramework;
using UnityEngine;

/// <summary>
/// One city of a country, from the last city info reply: name, level, icon, master, prosperity
/// against the next level's need, its defenders (the master may remove them) and the buildings its
/// kind allows, each built with items for prosperity.
/// </summary>
public class UICityInfoPanel : UIBasePanel
{
    UIPrincipalityNetVo.GetCityInfoVo data;

    UILabel cityName;
    UILabel cityLv;
    UITexture cityIcon;
    UILabel master;
    UILabel boom;
    LoopGrid<UICityTeamItem, UIPrincipalityNetVo.DefenseVo> defenseGrid;
    LoopGrid<UICityBuildItem, BuildCfg> buildGrid;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        cityName = GameObjectUtil.FindChildComponent<UILabel>(transform, "Name/Label");
        cityLv = GameObjectUtil.FindChildComponent<UILabel>(transform, "CityLv");
        cityIcon = GameObjectUtil.FindChildComponent<UITexture>(transform, "CityIcon/Texture");
        master = GameObjectUtil.FindChildComponent<UILabel>(transform, "Master/Label");
        boom = GameObjectUtil.FindChildComponent<UILabel>(transform, "Boom/Label");
        defenseGrid = new LoopGrid<UICityTeamItem, UIPrincipalityNetVo.DefenseVo>(
            GameObjectUtil.FindChildGO(transform, "DefensePanel/Grid"),
            "UI_Principality/PART_CityTeam",
            GameObjectUtil.FindChildComponent<UIScrollView>(transform, "DefensePanel"));
        defenseGrid.SetGridMessage(100f, 115, 1);
        buildGrid = new LoopGrid<UICityBuildItem, BuildCfg>(
            GameObjectUtil.FindChildGO(transform, "BuildPanel/Grid"),
            "UI_Principality/PART_CityBuild",
            GameObjectUtil.FindChildComponent<UIScrollView>(transform, "BuildPanel"));
        buildGrid.SetGridMessage(100f, 115, 1);
    }

    protected override void OnShowPanel()
    {
        BuildRefreshPanel();
    }

    public void BuildRefreshPanel()
    {
        data = PureSingleton<UIPrincipalityDataMgr>.instance.CityInfoVo;
        cityName.text = UIPrincipalityUtil.GetCityName(data.cityId);
        cityLv.text = UICardUtil.GetLevelText(data.level);
        cityIcon.mainTexture = AssetMgr.LoadIcon(UIPrincipalityUtil.GetCityIcon((int)data.type, data.countryId));
        UIPrincipalityNetVo.DefenseVo masterVo = data.defenseList.Find(a => a.playerId == data.cityMaster);
        master.text = masterVo == null ? string.Empty : masterVo.name;
        // The prosperity that the next level needs; at the top level only the current value shows.
        CityCfg next = CityCfgHelper.instance.GetCfgByType((int)data.type).Find(a => a.level == data.level + 1);
        boom.text = next == null ? data.currBoom.ToString() : TextUtil.GetProgressText(data.currBoom, next.needBoom);

        // Only the city's master may remove defenders, others than himself; removing goes through
        // PlayCity.
        data.defenseList.ForEach(a => { a.isCanKickOut = PlayerData.playerVo.guid == data.cityMaster && a.playerId != data.cityMaster; });
        data.defenseList.ForEach(a => { a.isLookCityInfo = true; });
        defenseGrid.ResetData(data.defenseList, true);
        buildGrid.ResetData(BuildCfgHelper.instance.GetCfgByType((int)data.type), true);
    }
}

/// <summary>
/// One building a city can raise (view UI_Principality/PART_CityBuild): the item it needs (owned
/// against needed), the prosperity it gives, and how many of it stand against its maximum.
/// </summary>
public class UICityBuildItem : GridPartItem<BuildCfg>
{
    UITexture icon;
    UILabel needItem;
    UILabel getBoom;
    UILabel num;
    GameObject buildBtn;

    public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        icon = GameObjectUtil.FindChildComponent<UITexture>(go, "Icon");
        needItem = GameObjectUtil.FindChildComponent<UILabel>(go, "NeedItem");
        getBoom = GameObjectUtil.FindChildComponent<UILabel>(go, "Boom");
        num = GameObjectUtil.FindChildComponent<UILabel>(go, "Num");
        buildBtn = GameObjectUtil.FindChild(go, "BuildBtn");
        MyEventListener.Get(buildBtn).onClick = (GameObject g) =>
        {
            UIPrincipalityRequest.BuildCity(PureSingleton<UIPrincipalityDataMgr>.instance.CityInfoVo.cityIndex, data.id);
        };
    }

    public override void UpdateItem(BuildCfg cfg)
    {
        UIPrincipalityNetVo.BuildVo built = PureSingleton<UIPrincipalityDataMgr>.instance.CityInfoVo.buildVos.Find(a => a.bulidId == cfg.id);
        int builtNum = built == null ? 0 : built.currBulidNum;
        int owned = PureSingleton<UIBagDataMgr>.instance.GetItemNum(cfg.needItem);
        icon.mainTexture = AssetMgr.LoadIcon(BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(cfg.needItem).icon);
        needItem.text = TextUtil.GetProgressText(owned, cfg.number, owned < cfg.number);
        getBoom.text = "+" + cfg.getBoom;
        num.text = TextUtil.GetProgressText(builtNum, cfg.maxNum);
        // A building at its maximum, or without the items, cannot be raised again.
        buildBtn.SetActive(builtNum < cfg.maxNum);
        if (owned < cfg.number)
        {
            ColorUtil.Gray(buildBtn, true);
        }
        else
        {
            ColorUtil.Colour(buildBtn);
        }
    }
}
