/*
 * Drives the bag panel. Three tabs switch between a general detail view, a food view and a crystal
 * view, which share one list view. A tab click is checked against module-open rules before it
 * takes effect. The change then goes through CurrentViewType, which refreshes the list and shows
 * only the view matching the tab. Showing the panel starts on the first tab, updates the capacity
 * label, and sets lock markers on the food and crystal tabs from palace level or popularity.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UIBagPanel : UIBasePanel
{
	/// <summary>
	/// AddDelegate copies the values of OnAdd and OnClose into the button listeners at that moment.
	/// Both must therefore be assigned before AddDelegate runs.
	/// </summary>
	public UIEventListener.VoidDelegate OnAdd;
	public UIEventListener.VoidDelegate OnClose;

	public UIBagListView listView { get; private set; }
	internal UIBagItemDetailView detailView;
	internal UIBagFoodView foodView;
	internal ItemCrystalView crystalView;
	private EUIGoodsType currentViewType;
	internal EUIGoodsType CurrentViewType
	{
		get { return currentViewType; }
		// The list update runs before currentViewType changes, so it can compare the new value
		// with the old one. Its second argument is true only when the tab actually changes.
		private set
		{
			listView.UpdateList(value, value != currentViewType); //刷新物品列表选中状态
			currentViewType = value;
			detailView.ShowView(currentViewType == EUIGoodsType.All);
            foodView.ShowView(currentViewType == EUIGoodsType.Food);
			crystalView.ShowView(currentViewType == EUIGoodsType.Crystal);
		}
	}

    //背包标签
    private UIGroup BagGroup;
    //最大burden
    private GameObject MaxNum;
    //背包最大容量
    private UILabel BagMaxNum;

    //料理未解锁
    private GameObject FoodLocked;
    //结晶未解锁
    private GameObject CrystalLocked;

    protected override void OnBindPanelElements()
	{
		listView = new UIBagListView(this, GameObjectUtil.FindChildGO(this.transform, "Content/PropsList/DragPanel"));

		detailView = new UIBagItemDetailView(GameObjectUtil.FindChildGO(this.transform, "ItemStoragePanel"), EPanelID.Bag);
        foodView = new UIBagFoodView(this, GameObjectUtil.FindChildGO(this.transform, "ItemSynthesizePanel"));
		crystalView = new ItemCrystalView(this, GameObjectUtil.FindChildGO(this.transform, "ItemCrystalPanel"));

		detailView.UpdateView(null);

        // Collects one button per child of StorageTab, named Btn_0, Btn_1 and so on. The button
        // index becomes the tab index and is cast to EUIGoodsType, so the child order must follow
        // that enum.
        var go = new List<GameObject>();
        var goTrans = this.transform.Find("Content/ThreePanels/StorageTab");
        for (int i = 0; i < goTrans.childCount; ++i)
        {
            go.Add(GameObjectUtil.FindChildGO(goTrans, "Btn_" + i));
        }
        this.BagGroup = new UIGroup(go, OnBagTapChange, OnTapClick);

        MaxNum = GameObjectUtil.FindChildGO(this.transform, "MaxNum");
        BagMaxNum = GameObjectUtil.FindChildComponent<UILabel>(this.transform, "MaxNum/MaxnumLabel");

        FoodLocked = GameObjectUtil.FindChildGO(this.transform, "Content/ThreePanels/StorageTab/Btn_1/locked");
        CrystalLocked = GameObjectUtil.FindChildGO(this.transform, "Content/ThreePanels/StorageTab/Btn_2/locked");
    }

    void OnBagTapChange(int index)
    {
        CurrentViewType = (EUIGoodsType)index;
    }

    /// <summary>
    /// Decides whether a tab click may go through. All and any unlisted index are always allowed.
    /// Food and Crystal are allowed only when their module reports OpenFlag.Open.
    /// </summary>
    bool OnTapClick(int index)
    {
        switch ((EUIGoodsType)index)
        {
            case EUIGoodsType.All:
                return true;
            case EUIGoodsType.Food:
                return BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Food, true) == OpenFlag.Open;
            case EUIGoodsType.Crystal:
                return BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Bag_Crystal, true) == OpenFlag.Open;
            default:
                return true;
        }
        
     }


	protected override void InitPanelProperty()
	{
		m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
		m_PanelProperty.panelType = UIPanelType.First;
	}

	protected override void AddDelegate()
	{
        GameObject AddBurden = GameObjectUtil.FindChildGO(this.transform, "MaxNum/AddBtn");
        MyEventListener.Get(AddBurden).onClick = OnAdd;
        GameObject CloseBag = GameObjectUtil.FindChildGO(this.transform, "ClosedBtn");
        MyEventListener.Get(CloseBag).onClick = OnClose;
    }

	protected override void OnShowPanel()
	{
        // Every show starts on the first tab.
        BagGroup.Change(0);
        RefreshBagCount();

        int PalaceLv = PureSingleton<UIMainCityDataMgr>.instance.buildingData.BuildingLevel[BuildingType.Palace];
        int popu = PlayerData.playerVo.Popularity;
        ModuleOpenCfg cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Food.ToString());
        // A minLevel of 0 means the module is gated by popularity instead of palace level. For
        // example, minLevel 0 and minPopularity 50 with popularity 30 keeps the lock marker
        // visible.
        if(cfg.minLevel == 0)
        {
            FoodLocked.SetActive(popu < cfg.minPopularity);
        }
        else
        {
            FoodLocked.SetActive(PalaceLv < cfg.minLevel);
        }

        // The crystal tab follows the same rule, using its own config.
        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Bag_Crystal.ToString());
        if (cfg.minLevel == 0)
        {
            CrystalLocked.SetActive(popu < cfg.minPopularity);
        }
        else
        {
            CrystalLocked.SetActive(PalaceLv < cfg.minLevel);
        }
    }
    public void RefreshData()
	{
        // Re-applies the current tab so the list reflects changed bag data. The crystal view also
        // gets its own Refresh.
        BagGroup.Change(BagGroup.value);
        RefreshBagCount();
        if(CurrentViewType == EUIGoodsType.Crystal)
        {
            crystalView.Refresh();
        }
	}

	/// <summary>
	/// Disposes the list view on hide, then unloads unused assets after the base hide logic has
	/// run.
	/// </summary>
	protected override void OnHidePanel()
	{
		if (listView != null)
			listView.Dispose();
		base.OnHidePanel();
		Resources.UnloadUnusedAssets();
	}

    internal void RefreshBagCount()
    {
        // Shows the number of entries in InBagList against bagCount, the capacity.
        BagMaxNum.text = TextUtil.GetProgressText(PureSingleton<UIBagDataMgr>.instance.InBagList.Count, PureSingleton<UIBagDataMgr>.instance.bagCount, false);      
    }
}
