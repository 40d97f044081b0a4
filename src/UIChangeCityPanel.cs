/*
 * Lists every CityMapCfg entry in a scrolling one-column grid. The list is reloaded in full on
 * show and on each Map_Change message routed by the logic class, while RefeshItem redraws one
 * cell.
 */
using UIFramework;

public class UIChangeCityPanel : UIBasePanel
{
    private LoopGrid<UICityItem, CityMapCfg> cityGrid;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        cityGrid = new LoopGrid<UICityItem, CityMapCfg>(GameObjectUtil.FindChildGO(transform, "Panel/Grid"), "UI_Main/PART_SelectCity", GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Panel"));
        cityGrid.parentPanel = this;
        cityGrid.SetGridMessage(200, 300, 1);
    }

    protected override void OnShowPanel()
    {
        RefreshData();
    }


    public void RefreshData()
    {
        cityGrid.ResetData(CityMapCfgHelper.instance.GetAllCfg());
    }

    public void RefeshItem(int id)
    {

        // Only cells the grid currently holds are searched by config id; if none matches, nothing
        // is redrawn.
        var item = cityGrid.itemList.Find(a => a.data.id == id);
        if (item != null)
            item.RefreshItem();
    }
}
