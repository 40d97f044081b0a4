/*
 * The tabs are built once at bind time, one per config row, and RefreshPanel pairs tab i with row
 * i by position. Each show selects the first row. The chosen type and its two costs are kept in
 * public fields next to index, where the OnCreate handler can read them.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

/// <summary>
/// Founding a city on an empty cell of the big map, opened with the cell index. One tab
/// (CityTapItem, view UI_Principality/PART_CityTap) per CreateCityCfg row; the chosen kind shows
/// its name, icon and the diamonds and honor it costs.
/// </summary>
public class UICreateCityPanel : UIBasePanel
{
    /// <summary>
    /// Copied to the create button in AddDelegate, so it must be set before that call.
    /// </summary>
    public UIEventListener.VoidDelegate OnCreate;
    public int index;
    public CityType type;
    public int NeedDomain;
    /// <summary>
    /// Honor cost of the chosen kind; 0 when its row lists no honor.
    /// </summary>
    public int NeedHonnr;

    List<CityTapItem> tapList = new List<CityTapItem>();
    UILabel cityName;
    UITexture cityIcon;
    UILabel needDiamonds;
    UILabel needHonor;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        cityName = GameObjectUtil.FindChildComponent<UILabel>(transform, "Name/Label");
        cityIcon = GameObjectUtil.FindChildComponent<UITexture>(transform, "CityIcon/Texture");
        needDiamonds = GameObjectUtil.FindChildComponent<UILabel>(transform, "NeedItem/Diamonds/Label");
        needHonor = GameObjectUtil.FindChildComponent<UILabel>(transform, "NeedItem/Honor/Label");

        UIGrid tapGrid = GameObjectUtil.FindChildComponent<UIGrid>(transform, "TapGrid");
        GameObject prefab = AssetMgr.LoadUIPrefab("UI_Principality/PART_CityTap");
        List<CreateCityCfg> cfgList = BaseCfgHelper<CreateCityCfgHelper, CreateCityCfg>.instance.GetAllCfg();
        // The tab count is fixed here. Rows added later get no tab, and RefreshPanel stops at the
        // shorter list.
        for (int i = 0; i < cfgList.Count; i++)
        {
            tapList.Add(new CityTapItem(GameObjectUtil.AddChild(tapGrid.gameObject, prefab)));
        }
        tapGrid.repositionNow = true;
    }

    public override void InitData(object par)
    {
        // The map cell to build on.
        index = (int)par;
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CreateBtn")).onClick = OnCreate;
    }

    protected override void OnShowPanel()
    {
        List<CreateCityCfg> cfgList = BaseCfgHelper<CreateCityCfgHelper, CreateCityCfg>.instance.GetAllCfg();
        if (cfgList.Count > 0)
        {
            // Every show resets the choice to the first row, whatever was chosen before.
            RefreshPanel(cfgList[0].id);
        }
    }

    /// <summary>
    /// Chooses the kind of city: its tab is marked and its cost shown.
    /// </summary>
    public void RefreshPanel(int id)
    {
        // The row id is taken directly as the CityType value.
        type = (CityType)id;
        List<CreateCityCfg> cfgList = BaseCfgHelper<CreateCityCfgHelper, CreateCityCfg>.instance.GetAllCfg();
        for (int i = 0; i < tapList.Count && i < cfgList.Count; i++)
        {
            tapList[i].UpdataItem(cfgList[i].id == id, cfgList[i].id);
        }
        CreateCityCfg cfg = BaseCfgHelper<CreateCityCfgHelper, CreateCityCfg>.instance.GetCfg(id);
        cityName.text = cfg.Name;
        cityIcon.mainTexture = AssetMgr.LoadIcon(UIPrincipalityUtil.GetCityIcon(id, PlayerData.playerVo.countryId));
        // The first entry for each money type is used; a missing one costs 0.
        ItemData diamonds = cfg.NeesItem.Find(a => a.item == (int)MoneyType.Diamonds);
        ItemData honor = cfg.NeesItem.Find(a => a.item == (int)MoneyType.Honor);
        NeedDomain = diamonds == null ? 0 : diamonds.num;
        NeedHonnr = honor == null ? 0 : honor.num;
        needDiamonds.text = NeedDomain.ToString();
        needHonor.text = NeedHonnr.ToString();
    }
}
