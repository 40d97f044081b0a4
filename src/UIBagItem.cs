/*
 * UIBagItemData is a loose union of display sources: a bag goods entry, an item config, an id with
 * a count, a card id, or a drop entry. UIBagItem.UpdateItem(UIBagItemData) takes the first source
 * that is set, in that order. UIBagItem is a reusable grid cell: OnBindItemElements reads its
 * BagItemNture options to wire the red point, selection marker, background, click and long-press
 * tips. The UpdateItem overloads clear earlier sources through ClearData and redraw the icon,
 * frame and count. RefreshNum rereads the count from UIBagDataMgr. Selecting a cell stores the
 * selection in UIBagDataMgr and posts a message.
 */
using System;
using UIFramework;
using UnityEngine;

public class UIBagItemData
{
    public GoodsSVo goods;
    public ItemCfg ItemCfg;
    public bool isHaveTips = false;
    /// <summary>
    /// Forces the count label to show even when the bag holds none of the item.
    /// </summary>
    public bool alwayHaveNum = false;
    public int id;
    public int num;

    public int CardID;
    public int cardStar;

    public UIBagItemData()
    { }

    public UIBagItemData(GoodsSVo mGoodsSVo)
    {
        goods = mGoodsSVo;
    }

    public UIBagItemData(ItemCfg mItemCfg, bool isHaveTips = false, bool alwayHaveNum = false)
    {
        ItemCfg = mItemCfg;
        this.isHaveTips = isHaveTips;
        this.alwayHaveNum = alwayHaveNum;
    }

    /// <summary>
    /// A num of -1 makes UpdateItem(UIBagItemData) show the bag-owned count instead of a fixed
    /// number.
    /// </summary>
    public UIBagItemData(int id, int num)
    {
        this.id = id;
        this.num = num;
    }

    public UIBagItemData(ItemData data) : this(data.item, data.num) { }

    /// <summary>
    /// The star defaults to 1, but UIBagItem.UpdateCard takes the frame's star from the card
    /// config, not from this field.
    /// </summary>
    public UIBagItemData(int cardID)
    {
        CardID = cardID;
        cardStar = 1;
    }

    public UIBagItemData(DropOutCfg outCfg)
    {
        // A non-zero cardId takes priority. Otherwise the drop is read as an item id and a number.
        if (outCfg.cardId != 0)
        {
            CardID = outCfg.cardId;
            cardStar = outCfg.star;
        }
        else
        {
            id = outCfg.itemId;
            num = outCfg.number;
        }
    }
}

public class UIBagItem : GridPartItem<UIBagItemData>, IDispose
{
    public ItemCfg itemCfg;
    public CardCfg cardCfg;
    /// <summary>
    /// Set by UpdateItem(GoodsSVo) and by RefreshNum, which fills it even for config-based cells.
    /// </summary>
    public GoodsSVo goodsVo { get; private set; }

    protected UITexture Texture;
    protected UISprite ItemBg;
    public UILabel ItemNum;

    protected GameObject sysTips;
    protected GameObject selected;

    public BagItemNture itemNture { get; private set; }

    /// <summary>
    /// The details payload is built on the first press and then updated in place on later presses.
    /// </summary>
    private UIBagItemDetailsData data;

    public UIBagItem() { }

    public UIBagItem(GameObject mGo) : this(mGo, new BagItemNture()) { }

    public UIBagItem(GameObject mGo, BagItemNture itemNture)
    {
        OnBindItemElements(mGo, null, itemNture);
    }

    /// <summary>
    /// Stays true for cells whose options disable selection, because the setter returns before
    /// writing.
    /// </summary>
    private bool isSelected = true;
    public bool IsSelected
    {
        get
        {
            return isSelected;
        }
        set
        {
            // When selection is enabled, the prefab must have a "selected" child, because the
            // marker is dereferenced below.
            if (!itemNture.hasSelected)
                return;

            isSelected = value;
            selected.SetActive(value);

            if (value)
            {
                if (goodsVo != null)
                {
                    // Stores the cell's grid index so that UpdateItem(GoodsSVo) can restore the
                    // selection after the looping grid reuses cells.
                    PureSingleton<UIBagDataMgr>.instance.OnSelectIndex = index;
                    PureSingleton<UIBagDataMgr>.instance.SelectItem = goodsVo;
                    MessageCenter.PostMessage(EMessage.Bag_Item_OnSelect, goodsVo);
                }
                else if (itemCfg != null)
                {
                    MessageCenter.PostMessage(EMessage.Bag_Item_Cfg_OnSelect, itemCfg);
                }
            }
        }
    }

    public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        // initArgs[0] must be a BagItemNture. With no args the default options are used. An
        // argument of the wrong type logs an error and also falls back to the defaults.
        if (initArgs == null || initArgs.Length == 0)
        {
            itemNture = new BagItemNture();
        }
        else
        {
            itemNture = initArgs[0] as BagItemNture;
        }

        if(itemNture == null)
        {
            OutLog.LogError("UIBagItem OnBindItemElements() , Args is error, UIBagItem.cs - Line 115");
            itemNture = new BagItemNture();
        }

        ItemBg = go.GetComponent<UISprite>();
        Texture = GameObjectUtil.FindChildComponent<UITexture>(go, "Texture");
        ItemNum = GameObjectUtil.FindChildComponent<UILabel>(go, "ItemNum");
        var redT = GameObjectUtil.FindChildTF(go, "SysTips");
        if (redT != null)    //红点提示
        {
            sysTips = redT.gameObject;
            sysTips.SetActive(itemNture.hasRedPoint);
        }
        var selectT = GameObjectUtil.FindChildTF(go, "selected");
        if (selectT != null) //选中状态
        {
            selected = selectT.gameObject;
            selected.SetActive(false);
            // Runs only after selected is assigned, because the setter toggles that marker.
            IsSelected = false;
        }
        if(!itemNture.hasBg)
        {
            //背景
            go.GetComponent<UISprite>().enabled = false;
        }

        // Cells without a click callback lose their UIButton component, so they give no button
        // feedback.
        if (itemNture.itemClick != null)
        {
            MyEventListener.Get(go).onClick = delegate (GameObject arg)
            {
                itemNture.itemClick(this);
            };
        }
        else
        {
            UnityEngine.Object.Destroy(go.GetComponent("UIButton"));
        }

        if (itemNture.hasDetaisTips)    //TIPS
        {
            // The tips open only after a press held for the 300 delay.
            MyEventListener.Get(go).AddDelayPress(_onPress, 300);
        }
      }

    //TIPS
    private void _onPress(GameObject go, bool isPress)
    {
        // Builds the payload from itemCfg, cardCfg or goodsVo, checked in that order, at the
        // cell's UI position. If none is set on the first press, nothing is posted.
        if (data == null)
        {
            if (itemCfg != null)
            {
                data = new UIBagItemDetailsData(itemCfg, go.transform.UIPosition(), itemNture.offset);
            }
            else if (cardCfg != null)
            {
                data = new UIBagItemDetailsData(cardCfg, go.transform.UIPosition(), itemNture.offset);
            }
            else if (goodsVo != null)
            {
                data = new UIBagItemDetailsData(goodsVo.Cfg, go.transform.UIPosition(), itemNture.offset);
            }
        }
        else
        {
            // Both configs are cleared first, so a cell reused from an item to a card does not
            // keep the old config.
            data.CardCfg = null;
            data.ItemCfg = null;
            if (itemCfg != null)
            {
                data.ItemCfg = itemCfg;
            }
            else if (cardCfg != null)
            {
                data.CardCfg = cardCfg;
            }
            else if (goodsVo != null)
            {
                data.ItemCfg = goodsVo.Cfg;
            }
            // Repositioned on every press because a reused grid cell may have moved.
            data.position = go.transform.UIPosition();
        }

        if (data != null)
        {
            if (isPress)
            {
                // Pressing opens the ItemDetails panel with the payload; releasing hides it.
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.ItemDetails, data);
            }
            else
            {
                MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.ItemDetails);
            }
        }
    }

    public override void UpdateItem(UIBagItemData itemData)
    {
        // Always deselects first. Sources are then checked in order: goods, ItemCfg, id, CardID,
        // and finally the empty slot.
        IsSelected = false;
        if (itemData == null)
        {
            UpdateItem();
            return;
        }

        if (itemData.goods != null)
        {
            UpdateItem(itemData.goods);
        }
        else if (itemData.ItemCfg != null)
        {
            UpdateItem(itemData.ItemCfg, itemData.alwayHaveNum);
        }
        else if(itemData.id != 0)
        {
            if (itemData.num == -1)
            {
                UpdateItem(itemData.id);
            }
            else
            {
                UpdateItem(itemData.id, itemData.num);
            }
            
        }
        else if (itemData.CardID != 0)
        {
            UpdateCard(itemData.CardID);
        }else
        {
            UpdateItem();
        }
    }

    //更新物品（背包物品）
    public void UpdateItem(GoodsSVo mGoodsSVo)
    {
        // Clearing first stops a leftover itemCfg or cardCfg from steering RefreshNum or the tips.
        ClearData();
        go.SetActive(true);
        itemCfg = null;
        goodsVo = mGoodsSVo;
        Texture.mainTexture = AssetMgr.LoadIcon(mGoodsSVo.Cfg.icon);
        ItemBg.spriteName = "物品底框-" + (int)mGoodsSVo.Cfg.quality;

        // A stack of one shows no number. For example, goodsNum 5 shows 5, or fewer in the food
        // view.
        ItemNum.gameObject.SetActive(mGoodsSVo.goodsNum > 1);
        RefreshNum();

        if (itemNture.hasRedPoint)
        {
            sysTips.SetActive(false);           //暂时都不提示
        }

        if (itemNture.parentPanel != null)
        {
            // Only cells that have a parent panel restore selection, by comparing the shared
            // selected index with this cell's index.
            IsSelected = PureSingleton<UIBagDataMgr>.instance.OnSelectIndex == index;
        }
    }


    //更新物品(物品配表)
    public void UpdateItem(ItemCfg mItemCfg, bool alwayHaveNum = false)
    {
        ClearData();
        go.SetActive(true);
        itemCfg = mItemCfg;
        // A missing config falls back to the empty slot.
        if (itemCfg == null)
        {
            UpdateItem();
            return;
        }
        Texture.mainTexture = AssetMgr.LoadIcon(itemCfg.icon);
        ItemBg.spriteName = "物品底框-" + (int)itemCfg.quality;

        var num = PureSingleton<UIBagDataMgr>.instance.GetItemNum(mItemCfg.id);
        // Shows the owned count. Owning 0 hides the label unless alwayHaveNum is set.
        ItemNum.gameObject.SetActive(alwayHaveNum || num > 0);
        ItemNum.text = num.ToString();
    }

    public void UpdateItem(ItemData data)
    {
        UpdateItem(data.item, data.num);
    }

    public void UpdateItem(int id, int num)
    {
        // If id has no config, the cell is emptied, but the label below is still shown with num.
        itemCfg = BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(id);
        UpdateItem(itemCfg);
        ItemNum.gameObject.SetActive(true);
        ItemNum.text = num.ToString();
    }

    public void UpdateItem(int id, bool hasNum = true)
    {
        itemCfg = BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(id);
        UpdateItem(itemCfg);
        // hasNum only toggles visibility. The text remains the owned count written by
        // UpdateItem(ItemCfg).
        ItemNum.gameObject.SetActive(hasNum);
    }
    public void UpdateItem(DropOutCfg outCfg)
    {
        if (!ItemNum.gameObject.activeSelf)
        {
            ItemNum.gameObject.SetActive(true);
        }
        UpdateItem(outCfg.itemId, outCfg.number);
    }

    public void UpdateItem(RewardItemVo itemVo)
    {
        go.SetActive(true);
        itemCfg = BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(itemVo.itemId);
        // Behaves like UpdateItem(id, num) but takes the id and count from the reward entry.
        UpdateItem(itemCfg);
        ItemNum.gameObject.SetActive(true);
        ItemNum.text = itemVo.num.ToString();
    }

    //物品只能是背包中的每一个元素或者item配表内容
    public void UpdateItem()
    {
        ClearData();
        go.SetActive(true);
        ItemNum.gameObject.SetActive(false);
        Texture.mainTexture = null;
        // Uses the same name prefix as the quality frames, with quality 1.
        ItemBg.spriteName = "物品底框-1";
        IsSelected = false;
    }

    internal void SetSelected(bool isSelected)
    {
        // Skips the setter when the value is unchanged, so a selected cell does not post its
        // select message again.
        if(IsSelected != isSelected)
        {
            IsSelected = isSelected;
        }
    }

    public void RefreshNum()
    {
        // Refetches the goods by config id, or else by the current goods' baseId and group, so
        // counts follow bag changes.
        if (itemCfg != null)
        {
            goodsVo = PureSingleton<UIBagDataMgr>.instance.GetItem(itemCfg.id);
        }
        else if (goodsVo != null)
        {
            goodsVo = PureSingleton<UIBagDataMgr>.instance.GetItem(goodsVo.baseId, goodsVo.group);
        }

        if(itemNture.parentPanel != null && itemNture.parentPanel.CurrentViewType == EUIGoodsType.Food)
        {
            if (goodsVo != null)
            {
                // In the food view, slots holding this cell are subtracted. For example, 3 owned
                // with the cell in one slot shows 2.
                var num = itemNture.parentPanel.foodView.GetSelectNum(this);
                ItemNum.text = (goodsVo.goodsNum - num).ToString();
            }
            else
            {
                ItemNum.text = "0";
            }
        }
        else
        {
            ItemNum.text = (goodsVo != null) ? goodsVo.goodsNum.ToString() : "0";
        }
    }

    public void SetNumColor(Color col)
    {
        ItemNum.color = col;
    }

    /// <summary>
    /// Only drops the icon texture reference.
    /// </summary>
    public void Dispose()
    {
        if (Texture)
        {
            Texture.mainTexture = null;
        }
    }

    internal void UpdateCard(int cardId)
    {
        ClearData();
        go.SetActive(true);
        cardCfg = BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(cardId);
        // The icon comes from the card's career. An unknown id logs and leaves the icon empty, and
        // the frame keeps its previous sprite.
        Texture.mainTexture = cardCfg == null ? null : AssetMgr.LoadIcon(cardCfg.Career.icon);
        if(cardCfg == null)
        {
            OutLog.Log("when updateCard ,card id is undefined,id= " + cardId);
        }
        ItemNum.text = string.Empty;
        if (cardCfg != null)
        {
            ItemBg.spriteName = "人物底框-" + cardCfg.Career.star;
        }
    }

    /// <summary>
    /// Resets only the data sources. The visuals stay until the caller redraws them.
    /// </summary>
    internal void ClearData()
    {
        cardCfg = null;
        itemCfg = null;
        goodsVo = null;
    }
}
