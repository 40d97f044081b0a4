/*
 * Creates five level-up markers, five name plates and one rest grid as children of this panel, but
 * only while the player is in their own city. Markers and plates are keyed 1 to 5 and cast to
 * BuildingType, then filled for their buildings. CreateAll runs from OnBindPanelElements after the
 * prefabs load. The public refresh methods index the two dictionaries directly, so they need
 * CreateAll to have filled them; outside the own city the dictionaries stay empty and a lookup
 * throws KeyNotFoundException.
 */
using UnityEngine;
using System.Collections.Generic;
using UIFramework;

public class UBuildingTipsPanel : UIBasePanel
{
    /// <summary>
    /// Key i holds the marker for (BuildingType)i; keys run from 1 to 5, matching the loops below.
    /// </summary>
    Dictionary<int, UIBuildingLv> _dictionary = new Dictionary<int, UIBuildingLv>();
    Dictionary<int, UIBuildingBrandItem> _buildngBrand = new Dictionary<int, UIBuildingBrandItem>();

    UIRestGrid restgrid;

    GameObject prefab;

    GameObject buildingBrand;
    GameObject buildNum;
    GameObject restGrid;
    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Fixed;
        m_PanelProperty.bgMode = UIPanelBgMode.None;
    }

    protected override void OnBindPanelElements()
    {
        this.name = "UBuildingTipsPanel";
        prefab = AssetMgr.LoadUIPrefab("UI_Common/BudingTips");
        buildingBrand = AssetMgr.LoadUIPrefab("UI_Main/PART_BuildBrand");
        buildNum = AssetMgr.LoadUIPrefab("UI_Main/Build");

        restGrid = AssetMgr.LoadUIPrefab("UI_Main/RestGrid");

        CreateAll();
    }

    protected override void OnShowPanel()
    {

    }

    public void Change()
    {
        for (int i = 1; i <= 5; i++)
        {
            _dictionary[i].Change((BuildingType)i);
            _buildngBrand[i].Change((BuildingType)i);
        }
    }

    public void CreateBuildingTips()
    {
        for (int i = 1; i <= 5; i++)
        {

            UIBuildingLv go = GameObjectUtil.AddChild2(this.gameObject, prefab).AddComponent<UIBuildingLv>();
            _dictionary.Add(i, go);
        }
    }
    public void CreateBuildingBrand()
    {
        for (int i = 1; i <= 5; i++)
        {

            UIBuildingBrandItem go = GameObjectUtil.AddChild2(this.gameObject, buildingBrand).AddComponent<UIBuildingBrandItem>();
            _buildngBrand.Add(i, go);
        }
    }
    public void CreateRestGrid()
    {
        restgrid = GameObjectUtil.AddChild2(this.gameObject, restGrid).AddComponent<UIRestGrid>();

    }
    public void ChangeTips()
    {
        for (int i = 1; i <= 5; i++)
        {
            _dictionary[i].Change((BuildingType)i);
        }
    }

    public void ChangeBrand(int i)
    {
        _buildngBrand[i].Change((BuildingType)i);
    }
    public void ChangeBrandIips(int i)
    {
        // Only keys 2 and 3 have a harvest tip: 2 shows the experience icon and 3 the coin icon;
        // any other key does nothing.
        if (i == 2)
        {
            _buildngBrand[i].OpenExpTip();
        }
        if (i == 3)
        {
            _buildngBrand[i].OpenMoneyTip();
        }
    }
    public void HideTips(int i)
    {
        _buildngBrand[i].CloseTips();
    }
    public void ChangeRest(CardVo vo)
    {
        // The grid exists only after CreateRestGrid, so outside the own city the card is ignored.
        if (restgrid != null)
        {
            restgrid.Change(vo);
        }


    }
    internal void CreateAll()
    {
        // Clearing first keeps Add from throwing on keys already present when CreateAll runs
        // again.
        _dictionary.Clear();
        _buildngBrand.Clear();
        if (UIMainCityUtil.instance.IsInMyCity)
        {
            CreateBuildingTips();
            CreateBuildingBrand();
            CreateRestGrid();
            Change();
        }
    }


    
    public void LanguageOnChange()
    {
        _buildngBrand.ForEach(a =>
        {
            a.Value.LanguageOnChange();
        });
       
    }
}
