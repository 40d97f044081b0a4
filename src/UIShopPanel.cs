/*
 * Shop panel with three tabs: goods, chests and recharge. All three share one scroll view and grid
 * object. Each tab has its own LoopGrid with a different prefab and data type, and every tab
 * switch empties the other two grids before filling the chosen one. InitData sets the starting tab
 * before the panel is shown. The goods tab starts a one-minute repeating timer that updates the
 * next-refresh label and asks the server for new shop info. The chest and recharge tabs remove
 * that timer, and so does hiding the panel. Network replies and other code call BuyRefresh,
 * RefreshShop, TimeChange and MarkChange to update the panel while it is open.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SynoLio.Square;

public class UIShopPanel : UIFramework.UIBasePanel
{

    UIGroup ShopGroup;    
    LoopGrid<UIShopItem, UIShopNetVo.shopGoodsVo> shopGrid;
    LoopGrid<UIShopBoxItem, TreasureTypeCfg> boxGrid;
    LoopGrid<UIShopTopUpItem, OrderCfg> topUpGrid;
    /// <summary>
    /// Starting tab if InitData is never called; InitData replaces it.
    /// </summary>
    UIShopNetVo.EUIShopType shopType=  UIShopNetVo.EUIShopType.Item;
    UIGroup group;
    GameObject mark;
    GameObject NextRefresh;
    UILabel nextRefreshTime;
    GameObject RefreshShopBtn;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIFramework.UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        //普通商品
        shopGrid = new LoopGrid<UIShopItem, UIShopNetVo.shopGoodsVo>(GameObjectUtil.FindChildGO(transform, "Scroll View/Grid"),
            "UI_Shop/PART_ShopGoods",
            GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Scroll View"),
            null, null
           );
        shopGrid.parentPanel = this;
        // All three grids share the same parent object and the same layout arguments, so only one
        // may hold data at a time. OnGroupChange keeps this by resetting the other two to null.
        shopGrid.SetGridMessage(155f, 165f, 1);

        //宝箱商品
        boxGrid = new LoopGrid<UIShopBoxItem, TreasureTypeCfg>(GameObjectUtil.FindChildGO(transform, "Scroll View/Grid"),
            "UI_Shop/PART_ShopBaoxiang",
            GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Scroll View"),
            null, null
           );
        boxGrid.parentPanel = this;
        boxGrid.SetGridMessage(155f, 165f, 1);

        //充值
        topUpGrid = new LoopGrid<UIShopTopUpItem, OrderCfg>(GameObjectUtil.FindChildGO(transform, "Scroll View/Grid"),
            "UI_Shop/PART_ShopTopUp",
            GameObjectUtil.FindChildComponent<UIScrollView>(transform, "Scroll View"),
            null, null
           );
        topUpGrid.parentPanel = this;
        topUpGrid.SetGridMessage(155f, 165f, 1);

        List<GameObject> list = new List<GameObject>();

        // Tab buttons 1 to 3 become list indices 0 to 2. OnTapClick and OnGroupChange turn an
        // index back into EUIShopType by adding 1.
        for (int i = 1; i <= 3; i++)
        {
            list.Add(transform.Find("TapSelect/Guide_Shop_TapBtn" + i).gameObject);
        }

        group = new UIGroup(list, OnGroupChange, OnTapClick);
        mark = GameObjectUtil.FindChildGO(transform, "TapSelect/Guide_Shop_TapBtn2/Mark");
        NextRefresh = GameObjectUtil.FindChildGO(transform, "TapSelect/Guide_Shop_TapBtn1/Selected/NextRefresh");
        nextRefreshTime = GameObjectUtil.FindChildComponent<UILabel>(transform, "TapSelect/Guide_Shop_TapBtn1/Selected/NextRefresh/Label");
        RefreshShopBtn = GameObjectUtil.FindChildGO(transform, "TapSelect/Guide_Shop_TapBtn1/Selected/RefreshBtn");

        MyEventListener.Get(RefreshShopBtn).onClick = delegate(GameObject g)
        {
            // The price is looked up for the next refresh. For example, if refreshShopNum is 2,
            // config id 3 is read and its refreshShop diamond cost is used.
            BuyCountCfg cfg = BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.GetCfg(
                PureSingleton<UIShopDataMgr>.instance.shopInfo.refreshShopNum + 1);
            bool hasEnough = UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, cfg.refreshShop, true);
            // The confirmation dialog opens only when the diamonds are enough. Otherwise the click
            // ends here.
            if (hasEnough)
            {
                UIDialog.ShowTwoBtn(Language.text("ui_shio_refresh_tips", cfg.refreshShop), () =>
                {
                    UIShopRequest.RefreshShop();
                }, null);
            }
        };
    }

    public override void InitData(object par)
    {
        // par must be a boxed EUIShopType, or this unboxing throws an InvalidCastException.
        shopType = (UIShopNetVo.EUIShopType)par;
    }
   

    protected override void OnShowPanel()
    {
        // Converts the 1-based shop type to the 0-based tab index; a type value of 1 selects tab
        // 0.
        group.Change((int)shopType-1);

        MessageCenter.PostMessage(EMessage.InspectShop);
       
    }

    //宝箱商品免费可用
    public void MarkChange(bool isOpen)
    {
        mark.SetActive(isOpen);
    }
    /// <summary>
    /// 刷新宝箱数据的免费标志
    /// </summary>
    public void TimeChange()
    {
        // The chest grid is emptied and then given the full chest config list again, so chest
        // cells redraw even though the list has not changed.
        boxGrid.ResetData(null);
        boxGrid.ResetData(BaseCfgHelper<TreasureTypeCfgHelper, TreasureTypeCfg>.instance.GetAllCfg() );
        MessageCenter.PostMessage(EMessage.InspectShop);

        
    }
   /// <summary>
   /// 商品商店刷新
   /// </summary>
    public void RefreshShop()
    {
        // Selects tab index 0, the first tab button, through the group.
        group.Change(0);
    }

    /// <summary>
    /// The goods tab sends GetShopInfo and returns false. The chest and recharge tabs return true,
    /// and so does any index that matches no case.
    /// </summary>
    bool OnTapClick(int index)
    {
        switch ((UIShopNetVo.EUIShopType)(index + 1))
        {
            case UIShopNetVo.EUIShopType.Box:
            {
                return true;
            }
            case  UIShopNetVo.EUIShopType.Item:
            {
               UIShopRequest.GetShopInfo();
               return false;
            }
            case UIShopNetVo.EUIShopType.Rechage:
            {
                return true;
            }
        }
        return true;
    }

    public void BuyRefresh()
    {
        // Redraws the goods grid from the goods list held by UIShopDataMgr, with the same false
        // flag the goods tab uses.
        shopGrid.ResetData(PureSingleton<UIShopDataMgr>.instance.shopInfo.goodsList,false);
    }

    void OnGroupChange(int value)
    {
        switch ((UIShopNetVo.EUIShopType) (value+ 1))
        {
            case UIShopNetVo.EUIShopType.Item :
            {

                boxGrid.ResetData(null);
                topUpGrid.ResetData(null);
                NextRefresh.SetActive(true);
                RefreshShopBtn.SetActive(true);

                DateTime dt =  TimerUtils.GetServerTime();
                // Refreshes happen at 6:00 and 18:00 server time. At 17:59 the label shows 18; at
                // 18:00 or 03:00 it shows 6.
                if (dt.Hour < 6 || dt.Hour >= 18)
                {
                    nextRefreshTime.text = Language.text("ui_next_refresh_time", 6);
                }
                else
                {
                    nextRefreshTime.text = Language.text("ui_next_refresh_time", 18);
                }

                // Runs every 60,000 ms (one minute) while the goods tab is active. The other two
                // tabs and OnHidePanel remove it with an equivalent Handler.
                TimerBaseManager<TimerManager>.instance.DoLoop(1000 * 60, new Handler(NextRefreshTimeChange));

                shopGrid.ResetData(PureSingleton<UIShopDataMgr>.instance.shopInfo.goodsList,false);
                break;
            }
            case UIShopNetVo.EUIShopType.Box:
            {
                shopGrid.ResetData(null);
                topUpGrid.ResetData(null);
                NextRefresh.SetActive(false);
                RefreshShopBtn.SetActive(false);

                boxGrid.ResetData(
                    BaseCfgHelper<TreasureTypeCfgHelper, TreasureTypeCfg>.instance.GetAllCfg(),
                    true);

                TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(NextRefreshTimeChange));

                break;
            }
            case UIShopNetVo.EUIShopType.Rechage:
            {
                // The in-app purchase receipts are checked before the recharge list is shown.
                PureSingleton<MyIAP>.instance.CheckIAPReceipt();

                shopGrid.ResetData(null);
                boxGrid.ResetData(null);
                NextRefresh.SetActive(false);
                RefreshShopBtn.SetActive(false);
                // Shows only orders of type Recharge.
                topUpGrid.ResetData(BaseCfgHelper<OrderCfgHelper, OrderCfg>.instance.GetOrderList(OrderType.Recharge));

                TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(NextRefreshTimeChange));

                break;
            }
        }

        
    }

    /// <summary>
    /// Uses the same 6/18 rule as the goods tab so the label stays current. Each tick also asks the
    /// server for fresh shop info.
    /// </summary>
    private void NextRefreshTimeChange()
    {
        DateTime dt = TimerUtils.GetServerTime();
        if (dt.Hour < 6 || dt.Hour >= 18)
        {
            nextRefreshTime.text = Language.text("ui_next_refresh_time", 6);
        }
        else
        {
            nextRefreshTime.text = Language.text("ui_next_refresh_time", 18);
        }

        //查询新的商店信息
        UIShopRequest.GetShopInfo();
    }

    /// <summary>
    /// Disposes the grids first, then runs the base hide and frees unreferenced assets. Last, it
    /// removes the one-minute timer so it stops firing while the panel is closed.
    /// </summary>
    protected override void OnHidePanel()
    {
        if (shopGrid != null)
        {
            shopGrid.Dispose();
        }
        if (boxGrid != null)
        {
            boxGrid.Dispose();
        }
        if (topUpGrid != null)
        {
            topUpGrid.Dispose();
        }
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
        TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(NextRefreshTimeChange));
    }
}
