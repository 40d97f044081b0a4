/*
 * Shows a time-limited discount offer. Each time it appears, it clears stuck purchase receipts,
 * loads the current activity's config and fills the reward slots from that activity's drop group.
 * It sets the two description labels and then refreshes a countdown once per timer tick until the
 * end time passes. The buy button goes to a delegate that is assigned elsewhere.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using UIFramework;

public class UIDiscountActivityPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnBuyGif;

    /// <summary>
    /// Config of the activity currently on offer, refreshed on every show.
    /// </summary>
    internal RandomActivityCfg ramActivityCfg;
    UILabel des1, des2, time;

    /// <summary>
    /// Reward slot wrappers built once when elements are bound.
    /// </summary>
    List<UIBagItem> bagList = new List<UIBagItem>();

    public UIDiscountActivityPanel()
    {
    }

    protected override void InitPanelProperty()
    {
        this.m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        this.m_PanelProperty.panelType = UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        des1 = GameObjectUtil.FindChildComponent<UILabel>(transform, "towLabel/des1Label");
        des2 = GameObjectUtil.FindChildComponent<UILabel>(transform, "towLabel/des2Label");
        time = GameObjectUtil.FindChildComponent<UILabel>(transform, "DeleteTime/Label");


        Transform parent = transform.Find("Panel/Grid");

        // Slot children are numbered from 1, so a grid with 4 children is read as PART_Item1 to
        // PART_Item4.
        for (int i = 1; i <= parent.childCount; ++i)
        {
            bagList.Add(new UIBagItem(GameObjectUtil.FindChildGO(parent, "PART_Item" + i)));
        }

    }

    protected override void OnShowPanel()
    {
        //抹掉挂掉的订单
        MyIAP.instance.CheckIAPReceipt();

        //活动表
        ramActivityCfg = BaseCfgHelper<RandomActivityHelper, RandomActivityCfg>.instance.GetCfg(UIDiscountActivityDataMgr.instance.randomActivityItem.currRandomActivityId);
        
        //掉落表
        List<DropOutCfg> temp = BaseCfgHelper<DropOutCfgHelper, DropOutCfg>.instance.GetByGroup(ramActivityCfg.dropID);

        //掉落奖励物品
        for (int i = 0; i < bagList.Count; i++)
        {
            // Slots beyond the number of drop rows are hidden. With 5 slots and 3 drops, slots 4
            // and 5 are hidden.
            if (temp.Count > i)
            {
                // A row with a non-zero itemId is shown as an item, even if it also has a cardId.
                // A row with both at 0 leaves the slot unchanged.
                if (temp[i].itemId != 0)
                {
                    bagList[i].UpdateItem(temp[i]);
                }
                else if (temp[i].cardId != 0)
                {
                    bagList[i].UpdateCard(temp[i].cardId);
                }
            }
            else
            {
                bagList[i].go.SetActive(false);
            }
        }
        des1.text = ramActivityCfg.des1;
        des2.text = ramActivityCfg.des2;
        // Runs once right away so the countdown is filled before the first one-second tick.
        TimeChange();
        TimerManager.instance.DoLoop(1000, new Handler(TimeChange));
    }



    public void TimeChange()
    {
        // remainingTime is on the same scale as serviceTime and is used as an end point. The
        // difference is divided by 1000 before formatting, so a difference of 90500 is shown as
        // 90.
        long ttruetime = UIDiscountActivityDataMgr.instance.randomActivityItem.remainingTime - TimerManager.serviceTime;
        if (ttruetime > 0)
        {
            time.text = TimerUtils.toTimeString(ttruetime / 1000);
        }else{
            // Once the difference reaches 0 or below, the label keeps its last value and the
            // handler is removed.
            TimerManager.instance.RemoveHandler(new Handler(TimeChange));
        }
    }
    protected override void AddDelegate()
    {
        MyEventListener.Get(transform.Find("BuyBtn").gameObject).onClick = OnBuyGif;
    }

    protected override void OnHidePanel()
    {
        base.OnHidePanel();
        // Assets no longer referenced after hiding are released.
        Resources.UnloadUnusedAssets();
    }
}
