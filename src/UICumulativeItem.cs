/*
 * Builds and fills the rows of the welfare panel's grids: cumulative top-up or spending rewards,
 * two kinds of festival gift, online-time rewards and seven-day sign-in, plus a small holder for
 * an item list and a position. Each row class follows the same cycle. OnBindItemElements finds the
 * child widgets once by path and builds one UIBagItem per child of RewardGrid. UpdateItem fills
 * them from a config looked up by the row's id. RefreshItem, where a class has one, sets the
 * button from progress held on the UIWelfareDatMgr singleton. Button clicks send requests through
 * UIWelfareRequest using the id or data the row stored last.
 */
using System;
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

/// <summary>
/// 累计充值/消费 Item
/// </summary>
public class UICumulativeItem : GridPartItem<UIWelfareNetVo.CumulativeInfoVo>, IDispose
{
    /// <summary>
    /// Set by UpdateItem and read by the click handler for data.id, so UpdateItem must run before
    /// the button can send anything.
    /// </summary>
    internal UIWelfareNetVo.CumulativeInfoVo data;

    private UILabel name;
    private UILabel jindu;
    /// <summary> 领取按钮 </summary>
    private UIButton AcceptBtn;
    private UISprite AcceptBtn_Spt;

    /// <summary>
    /// Target amount for this row, copied from the config that matches the current cumulative type;
    /// RefreshItem divides progress by it.
    /// </summary>
    private int Num;
    //奖励
    private List<UIBagItem> RewardList = new List<UIBagItem>();

    public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);

        name = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "TitleName");
        jindu = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "Jindu");
        AcceptBtn = GameObjectUtil.FindChildComponent<UIButton>(go.transform, "Bottom");
        AcceptBtn_Spt = AcceptBtn.GetComponent<UISprite>();

        Transform t = GameObjectUtil.FindChildTF(go, "RewardGrid");
        // Slots are looked up as PART_Item1 to PART_ItemN, one per child of RewardGrid, so
        // RewardList ends up as long as the grid's child count. Each call appends to the list, so
        // binding must happen once per row.
        for (int i = 1; i <= t.childCount; i++)
        {
            RewardList.Add(new UIBagItem(GameObjectUtil.FindChildGO(t, "PART_Item" + i)));
        }

        // A claim is sent only while RefreshItem has left the button enabled. The type sent is
        // read from cumativeVo at click time, not stored on the row.
        MyEventListener.Get(GameObjectUtil.FindChild(go, "Bottom")).onClick = delegate(GameObject obj)
        {
            if (AcceptBtn.enabled)
            {
                UIWelfareRequest.GetCumulativeReward((int)PureSingleton<UIWelfareDatMgr>.instance.cumativeVo.type, data.id);
            }
        };
    }

    public override void UpdateItem(UIWelfareNetVo.CumulativeInfoVo item)
    {
        data = item;
        //累计类型是累计充值
        if (PureSingleton<UIWelfareDatMgr>.instance.cumativeVo.type==CumulativeType.TopUp)
        {
            name.text = item.TopUpCfg.Name;
            //奖励
            int labelCount = RewardList.Count;
            int itemCount = item.TopUpCfg.RewardItem == null ? 0 : item.TopUpCfg.RewardItem.Count;
            int cardCount = item.TopUpCfg.RewardCard == null ? 0 : item.TopUpCfg.RewardCard.Count;
            // Slots take items first, then cards, then are hidden. For example, 4 slots with 2
            // items and 1 card gives slots 0 and 1 items, slot 2 card 0 (index 2 minus itemCount
            // 2), and slot 3 hidden.
            for (int i = 0; i < labelCount; i++)
            {
                if (i < itemCount)
                {
                    RewardList[i].UpdateItem(item.TopUpCfg.RewardItem[i]);
                }
                else if (i < (itemCount + cardCount))
                {
                    RewardList[i].UpdateCard(item.TopUpCfg.RewardCard[i - itemCount]);
                }
                else
                {
                    RewardList[i].go.SetActive(false);
                }
            }

            // The target is read through the lower-case topupCfg member, while the name and
            // rewards above come from TopUpCfg.
            Num = item.topupCfg.number;
        }
        //显示消费时的数据
        if (PureSingleton<UIWelfareDatMgr>.instance.cumativeVo.type == CumulativeType.Cost)
        {
            name.text = item.TotalCostCfg.Name;
            //奖励
            int labelCount = RewardList.Count;
            int itemCount = item.TotalCostCfg.RewardItem == null ? 0 : item.TotalCostCfg.RewardItem.Count;
            int cardCount = item.TotalCostCfg.RewardCard == null ? 0 : item.TotalCostCfg.RewardCard.Count;
            // Same items-then-cards slot layout as the top-up branch, driven by the spending
            // config.
            for (int i = 0; i < labelCount; i++)
            {
                if (i < itemCount)
                {
                    RewardList[i].UpdateItem(item.TotalCostCfg.RewardItem[i]);
                }
                else if (i < (itemCount + cardCount))
                {
                    RewardList[i].UpdateCard(item.TotalCostCfg.RewardCard[i - itemCount]);
                }
                else
                {
                    RewardList[i].go.SetActive(false);
                }
            }

            // The spending target comes from totalCostCfg, the lower-case counterpart of
            // TotalCostCfg used above.
            Num = item.totalCostCfg.number;
        }
        RefreshItem();
    }

    public override void RefreshItem()
    {
        // With a positive Num, integer division gives at least 1 exactly when currNum reaches Num;
        // for example, currNum 1500 and Num 1000 gives 1 and enables the claim.
        if (PureSingleton<UIWelfareDatMgr>.instance.cumativeVo.currNum / Num >= 1)
        {
            AcceptBtn.enabled = true;
            // The ready state uses a fixed sprite name and hides the progress label.
            AcceptBtn_Spt.spriteName = "按钮-红色按钮（正常）";
            jindu.gameObject.SetActive(false);
        }
        else
        {
            AcceptBtn.enabled = false;
            jindu.gameObject.SetActive(true);
            // Multiplying by 100 before dividing keeps integer math from truncating to zero, so
            // 999 of 1000 shows 99% and 250 of 1000 shows 25%.
            jindu.text = PureSingleton<UIWelfareDatMgr>.instance.cumativeVo.currNum * 100 / Num + "%";
            // The disabled look reuses the sprite name that the button itself holds for its
            // disabled state.
            AcceptBtn_Spt.spriteName = AcceptBtn.disabledSprite;
        }
    }

    public void Dispose() { }
}

/// <summary>
/// 节日礼包-1
/// </summary>
public class UIFestivalOneItem : GridPartItem<int>, IDispose
{
    /// <summary>
    /// Exchange id from the last UpdateItem. The click handler sends it whatever isCanExchange
    /// says; that flag only drives the button's grey or normal colouring.
    /// </summary>
    private int itemID;
    private string text;
    private UILabel name;
    /// <summary> 兑换次数 </summary>
    private GameObject jindu;
    private UILabel gtnLabel;
    /// <summary> 兑换按钮 </summary>
    private UIButton AcceptBtn;

    private bool isCanExchange;
    //需要道具
    private List<UIBagItem> RewardList = new List<UIBagItem>();

    public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);

        name = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "TitleName");
        jindu = GameObjectUtil.FindChildGO(go.transform, "Jindu");
        // The progress object is hidden once at bind time, and nothing in this class shows it
        // again.
        jindu.SetActive(false);
        AcceptBtn = GameObjectUtil.FindChildComponent<UIButton>(go.transform, "Bottom");
        gtnLabel = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "Bottom/Label");

        Transform t = GameObjectUtil.FindChildTF(go, "RewardGrid");
        for (int i = 1; i <= t.childCount; i++)
        {
            RewardList.Add(new UIBagItem(GameObjectUtil.FindChildGO(t, "PART_Item" + i)));
        }

        MyEventListener.Get(GameObjectUtil.FindChild(go, "Bottom")).onClick = delegate(GameObject obj)
        {
            UIWelfareRequest.ExchangeFestivalOenReward(itemID);
        };
    }

    public override void UpdateItem(int id)
    {
       
        itemID = id;

        var cfg = BaseCfgHelper<ExchangeRewardCfgHelper, ExchangeRewardCfg>.instance.GetCfg(id);
        name.text = cfg.Name;
        gtnLabel.text = Language.text("ui_exchange");

        // The exchange check is done from bag counts before the slots are filled, so the colouring
        // below matches the counts shown.
        isCanExchange = CheckBtnState(cfg);

        //奖励
        for (int i = 0, listcount = RewardList.Count; i < listcount; i++)
        {
            // Slots beyond the number of required goods are hidden; only items are placed, never
            // cards.
            if (i < cfg.NeedGoods.Count)
            {
                RewardList[i].UpdateItem(cfg.NeedGoods[i]);
                int number = PureSingleton<UIBagDataMgr>.instance.GetItemNum(cfg.NeedGoods[i].item);
                //判断数量，显示红绿
                if (number < cfg.NeedGoods[i].num)
                {
                    // GetProgressText gets true when the bag holds fewer than needed, for example
                    // 3 owned of 5, and false once the owned count reaches the need.
                    RewardList[i].ItemNum.text = TextUtil.GetProgressText(number, cfg.NeedGoods[i].num, true);
                }
                else
                {
                    RewardList[i].ItemNum.text = TextUtil.GetProgressText(number, cfg.NeedGoods[i].num, false);
                }
            }
            else
            {
                RewardList[i].go.SetActive(false);
            }
        }

        //设置按钮灰化状态
        if (isCanExchange == false)
        {
            ColorUtil.Gray(AcceptBtn.gameObject, true);
        }
        else
        {
            ColorUtil.Colour(AcceptBtn.gameObject);
        }
        //奖励信息显示
        text = string.Empty;
        // Each reward count is joined straight onto the item's name with no separator, so counts 2
        // and 10 give the count, a name, the next count and the next name run together.
        for (int i = 0; i < cfg.RewardItem.Count; i++)
        {
            text += cfg.RewardItem[i].num + BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(cfg.RewardItem[i].item).name;
        }
        // This formatted title, built from cfg.name and the reward text, replaces the cfg.Name
        // title set earlier in the method.
        name.text = Language.text(cfg.name, text);
    }
    /// <summary>
    /// 判断条件更改Itembox 的按钮状态
    /// </summary>
    private bool CheckBtnState(ExchangeRewardCfg cfg)
    {
        //判断数量
        for (int i = 0; i < cfg.NeedGoods.Count; i++)
        {
            // Returns false at the first required good the bag is short of; an empty NeedGoods
            // list yields true.
            if (PureSingleton<UIBagDataMgr>.instance.GetItemNum(cfg.NeedGoods[i].item) < cfg.NeedGoods[i].num)
            {
                return false;
            }
        }
        return true;
    }

    public void Dispose() { }
}

/// <summary>
/// 节日礼包-2
/// </summary>
public class UIFestivalTwoItem : GridPartItem<UIWelfareNetVo.FestivalTwoInfoVo>, IDispose
{
    private UIWelfareNetVo.FestivalTwoInfoVo data;

    private UILabel name;

    /// <summary> 钻石个数 </summary>
    private UILabel jindu;
    /// <summary> 按钮名字 </summary>
    private UILabel ButtonName;
    /// <summary> 钻石ICON </summary>
    private GameObject costIcon;

    /// <summary>
    /// Config of the current gift, kept so that the click handler can read its price.
    /// </summary>
    private FestivalTwoCfg myCfg;
    //奖励
    private List<UIBagItem> RewardList = new List<UIBagItem>();

    public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);

        name = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "TitleName");
        jindu = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "Jindu");
        ButtonName = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "Bottom/Label");

        Transform t = GameObjectUtil.FindChildTF(go, "RewardGrid");
        for (int i = 1; i <= t.childCount; i++)
        {
            RewardList.Add(new UIBagItem(GameObjectUtil.FindChildGO(t, "PART_Item" + i)));
        }

        costIcon = GameObjectUtil.FindChildGO(go.transform, "Cost");

        // The third argument to the money check is true. Only when the check reports enough
        // diamonds does a two-button dialog show the price, and BuyGift with data.giftId is sent
        // from the callback given to that dialog.
        MyEventListener.Get(GameObjectUtil.FindChild(go, "Bottom")).onClick = delegate(GameObject obj)
        {
            //条件达到可以购买，检查钻石
            if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, myCfg.price, true))
            {
                UIDialog.ShowTwoBtn(Language.text("ui_welafare_buygift", myCfg.price), () =>
                {
                    UIWelfareRequest.BuyGift(data.giftId);
                });
            }
        };
    }

    public override void UpdateItem(UIWelfareNetVo.FestivalTwoInfoVo item)
    {
        data = item;
  
        // The cost icon is switched on at every update.
        costIcon.SetActive(true);
        //奖励
        int labelCount = RewardList.Count;
        var cfg = BaseCfgHelper<FestivalTwoCfgHelper, FestivalTwoCfg>.instance.GetCfg(item.giftId);
        myCfg = cfg;
        int itemCount = cfg.RewardItem == null ? 0 : cfg.RewardItem.Count;
        int cardCount = cfg.RewardCard == null ? 0 : cfg.RewardCard.Count;
        // Items first, then cards, then hidden slots, the same layout as the cumulative rows.
        for (int i = 0; i < labelCount; i++)
        {
            if (i < itemCount)
            {
                RewardList[i].UpdateItem(cfg.RewardItem[i]);
            }
            else if (i < (itemCount + cardCount))
            {
                RewardList[i].UpdateCard(cfg.RewardCard[i - itemCount]);
            }
            else
            {
                RewardList[i].go.SetActive(false);
            }
        }

        name.text = cfg.Name;
        // The gift's price is shown in the jindu label next to the cost icon.
        jindu.text = cfg.price.ToString();
        ButtonName.text = Language.text("UI_Buy");
    }

    public void Dispose() { }
}

/// <summary>
/// 在线奖励Item
/// </summary>
public class UIOnlineItem : GridPartItem<UIWelfareNetVo.OnlineInfoVo>, IDispose
{
    internal UIWelfareNetVo.OnlineInfoVo data;

    /// <summary> 奖励Icon </summary>
    private UITexture OnlinneIcon;
    private UILabel Name;
    /// <summary> 滤镜(在线奖励的时间) </summary>
    private UILabel jindu;
    /// <summary> 领取按钮 </summary>
    private UIButton AcceptBtn;
    private UISprite AcceptBtn_Spt;
    /// <summary> 领取Label </summary>
    private UILabel ButtonName;

    /// <summary>
    /// Cached by UpdateItem and read by RefreshItem for onLineTime, so RefreshItem depends on an
    /// earlier UpdateItem that found a config.
    /// </summary>
    private CumulativeOnlineCfg cfg;
    //奖励
    private List<UIBagItem> RewardList = new List<UIBagItem>();

    public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);

        OnlinneIcon = GameObjectUtil.FindChildComponent<UITexture>(go.transform, "TaskIcon");
        Name = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "TitleName");
        jindu = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "Jindu");
        AcceptBtn = GameObjectUtil.FindChildComponent<UIButton>(go.transform, "Bottom");
        AcceptBtn_Spt = AcceptBtn.GetComponent<UISprite>();
        ButtonName = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "Bottom/Label");

        Transform t = GameObjectUtil.FindChildTF(go, "RewardGrid");
        for (int i = 1; i <= t.childCount; i++)
        {
            RewardList.Add(new UIBagItem(GameObjectUtil.FindChildGO(t, "PART_Item" + i)));
        }

        MyEventListener.Get(GameObjectUtil.FindChild(go, "Bottom")).onClick = delegate(GameObject obj)
        {
            if (AcceptBtn.enabled)
            {
                UIWelfareRequest.GetOnlineReward(data.rewardId);
                // After sending the claim, the rewarded id is also stored on the shared manager.
                PureSingleton<UIWelfareDatMgr>.instance.onlineRewardId = data.rewardId;
            }
        };
    }

    public override void UpdateItem(UIWelfareNetVo.OnlineInfoVo item)
    {
        data = item;
        // data is stored before the null check, so a null item leaves data null and returns
        // without calling RefreshItem.
        if (item == null)
        {
            OutLog.Log("UIWelfareNetVo.GetOnlineInfoSVo Is Null");
            return;
        }
        cfg = BaseCfgHelper<CumulativeOnlineCfgHelper, CumulativeOnlineCfg>.instance.GetCfg(item.rewardId);
        if (cfg == null)
        {
            OutLog.Log("CumulativeOnlineCfg Is Null," + "This Id is" + item.rewardId);
            return;
        }
        OnlinneIcon.mainTexture = AssetMgr.LoadIcon(cfg.icon);
        Name.text = cfg.Name;
        //奖励
        for (int i = RewardList.Count, j = 0; j < i; j++)
        {
            // Here i holds the slot count and j walks the slots; only reward items are placed.
            if (j < cfg.RewardItem.Count)
            {
                RewardList[j].UpdateItem(cfg.RewardItem[j]);
            }
            else
            {
                //不足部分是空
                RewardList[j].go.SetActive(false);
            }
        }
        RefreshItem();
    }

    public override void RefreshItem()
    {
        // The progress text passes the elapsed online time and the required time to the ui_slash
        // key.
        jindu.text = Language.text("ui_slash", PureSingleton<UIWelfareDatMgr>.instance.time, cfg.onLineTime);
        // Three states follow. If the time is reached and the reward is claimed, the button is
        // disabled with the claimed label. If the time is reached and the reward is unclaimed, the
        // button is enabled. If the time is not reached, the button is disabled. For example, a
        // time of 300 against an onLineTime of 600 takes the last branch.
        if (PureSingleton<UIWelfareDatMgr>.instance.time >= cfg.onLineTime)
        {
            if (data.isGet)
            {
                AcceptBtn.enabled = false;
                AcceptBtn_Spt.spriteName = AcceptBtn.disabledSprite;
                ButtonName.text = Language.text("UI_Get_Aleady");
            }
            else
            {
                AcceptBtn.enabled = true;
                AcceptBtn_Spt.spriteName = "按钮-红色按钮（正常）";
                ButtonName.text = Language.text("ui_mail_Get");
            }
        }
        else
        {
            AcceptBtn.enabled = false;
            // The label text is reset here, so a reused row that once showed the claimed text
            // shows the normal label again.
            AcceptBtn_Spt.spriteName = AcceptBtn.disabledSprite;
            ButtonName.text = Language.text("ui_mail_Get");
        }
    }

    public void Dispose() { }
}

/// <summary>
/// 滑动显示的道具
/// </summary>
public class PreviewData
{
    //要显示的道具List
    public List<ItemData> ItemDataList = new List<ItemData>();

    /// <summary>
    /// Position kept alongside the item list.
    /// </summary>
    public Vector2 position;//存储 道具的位置
    /// <summary>
    /// The given list reference replaces the empty list created by the field initialiser, so the
    /// holder shares the caller's list.
    /// </summary>
    public PreviewData(List<ItemData> list, Vector2 position)
    {
        ItemDataList = list;
        this.position = position;
    }
}


/// <summary>
/// 七日签到
/// </summary>
public class UISevenItem : GridPartItem<UIWelfareNetVo.SignInfoVo>, IDispose
{
    internal UIWelfareNetVo.SignInfoVo data;

    private UILabel name;
    /// <summary> 领取标签 </summary>
    private UIButton AcceptBtn;
    private UISprite AcceptBtn_Spt;
    /// <summary> 按钮名字 </summary>
    private UILabel ButtonName;

    //奖励
    private List<UIBagItem> RewardList = new List<UIBagItem>();

    public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);

        name = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "TitleName");

        Transform t = GameObjectUtil.FindChildTF(go, "RewardGrid");
        for (int i = 1; i <= t.childCount; i++)
        {
            RewardList.Add(new UIBagItem(GameObjectUtil.FindChildGO(t, "PART_Item" + i)));
        }

        AcceptBtn = GameObjectUtil.FindChildComponent<UIButton>(go.transform, "Bottom");
        AcceptBtn_Spt = AcceptBtn.GetComponent<UISprite>();
        ButtonName = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "Bottom/Label");

        MyEventListener.Get(GameObjectUtil.FindChild(go, "Bottom")).onClick = delegate(GameObject obj)
        {
            if (AcceptBtn.enabled)
            {
                // Sends type 1 with the row's day number as the reward id.
                UIWelfareRequest.GetNoviceReward(1, data.days);
            }
        };
    }

    public override void UpdateItem(UIWelfareNetVo.SignInfoVo item)
    {
        data = item;
        if (item == null)
        {
            OutLog.Log("UIWelfareNetVo.GetOnlineInfoSVo Is Null");
            return;
        }
        // The sign-in config is looked up by day number; if it is missing, the row returns early
        // without refreshing.
        NoviceRewardCfg cfg = BaseCfgHelper<NoviceRewardCfgHelper, NoviceRewardCfg>.instance.GetCfg(item.days);
        if (cfg == null)
        {
            OutLog.Log("NoviceRewardCfg Is Null," + "This Id is" + item.days);
            return;
        }
        //奖励
        for (int i = RewardList.Count, j = 0; j < i; j++)
        {
            if (j < cfg.RewardItem.Count)
            {
                RewardList[j].UpdateItem(cfg.RewardItem[j]);
            }
            else
            {
                //不足部分是空
                RewardList[j].go.SetActive(false);
            }
        }

        // The title is formatted from the day number.
        name.text = Language.text("ui_novice_info", item.days);
        RefreshItem();
    }

    public override void RefreshItem()
    {
        //判断是否已签到
        if (data.isSign)
        {
            // Signed days disable the button but keep the fixed sprite and show the claimed label.
            AcceptBtn.enabled = false;
            ButtonName.text = Language.text("UI_Get_Aleady");
            AcceptBtn_Spt.spriteName = "按钮-红色按钮（正常）";
        }
        //判断是否是今天
        else if (data.days == PlayerData.playerVo.creatDays)
        {
            // Only the day equal to the player's creatDays can be claimed. Unsigned earlier days
            // and future days both fall to the disabled branch.
            AcceptBtn.enabled = true;
            AcceptBtn_Spt.spriteName = "按钮-红色按钮（正常）";
            ButtonName.text = Language.text("ui_mail_Get");
        }
        else
        {
            AcceptBtn.enabled = false;
            AcceptBtn_Spt.spriteName = AcceptBtn.disabledSprite;
            ButtonName.text = Language.text("ui_mail_Get");
        }
    }

    public void Dispose() { }
}
