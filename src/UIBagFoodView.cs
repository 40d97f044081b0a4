/*
 * Runs the two-slot food synthesis view. Items picked elsewhere arrive through SetItem, which
 * fills the first empty slot and keeps the source UIBagItem in Item1Data or Item2Data so its count
 * can be recomputed. The use button turns colored only when both slots are filled, and it sends a
 * synthesis request with both config ids. Clicking a filled slot empties it and refreshes the
 * source item. OnCompoundFinished empties both slots. GetSelectNum lets UIBagItem.RefreshNum
 * subtract the slots that already hold a cell from that cell's shown count.
 */
using UnityEngine;

public class UIBagFoodView : UIBagBaseView
{
    private UIBagItem PART_Item1;
    private UIBagItem PART_Item2;

    internal UIBagItem Item1Data;
    internal UIBagItem Item2Data;
    private UIButton BtnUse;
    private UISprite BtnSprite;

    private BagItemNture itemNture;

    public UIBagFoodView(UIBagPanel parent, GameObject go) : base(parent, go)
    {

    }

    protected override void OnBindPanelElements()
    {
        // Both slot cells share one options object, so a click on either cell goes to OnItemClick.
        itemNture = new BagItemNture(OnItemClick, 1);
        PART_Item1 = new UIBagItem(GameObjectUtil.FindChild(go, "PART_Item1"), itemNture);
        PART_Item2 = new UIBagItem(GameObjectUtil.FindChild(go, "PART_Item2"), itemNture);
        BtnUse = GameObjectUtil.FindChildComponent<UIButton>(go, "BtnUse");
        BtnSprite = GameObjectUtil.FindChildComponent<UISprite>(go, "BtnUse/Background");

        MyEventListener.Get(BtnUse.gameObject).onClick = delegate(GameObject g)
        {
            // Both slots need a config. The enabled check respects a disabled state that
            // SetBtnState may have set.
            if (BtnUse.enabled && PART_Item1.itemCfg != null && PART_Item2.itemCfg != null)
            {
                UIBagRequest.SynthesisItem(PART_Item1.itemCfg.id, PART_Item2.itemCfg.id);
            }
        };
    }

    public override void UpdateView()
    {
        Item1Data = null;
        PART_Item1.UpdateItem();
        Item2Data = null;
        PART_Item2.UpdateItem();

        ColorUtil.Gray(BtnUse.gameObject, true);
    }

    private void OnItemClick(UIBagItem bagitem)
    {
        if(bagitem.itemCfg != null)
        {
            UIBagItem removeItem = null;
            if(bagitem == PART_Item1)
            {
                removeItem = Item1Data;
                Item1Data = null;
            }
            else if(bagitem == PART_Item2)
            {
                removeItem = Item2Data;
                Item2Data = null;
            }

            // The slot is reset to an empty frame before the removed source item is refreshed.
            // GetSelectNum therefore no longer counts it, and its shown count goes back up.
            bagitem.UpdateItem();
            if (removeItem != null)
            {
                removeItem.RefreshNum();
            }

            ColorUtil.Gray(BtnUse.gameObject, true);
        }
    }

    internal void SetBtnState(bool isDisable)
    {
        NGUIUtil.SetBtnState(BtnUse, BtnSprite, isDisable ? UIButtonColor.State.Disabled : UIButtonColor.State.Normal);
    }

    /// <summary>
    /// When both slots are full the item is not placed, though its count is still refreshed. The
    /// same UIBagItem can fill both slots, and GetSelectNum then returns 2.
    /// </summary>
    public void SetItem(UIBagItem item)
    {
        if (Item1Data == null)
        {
            Item1Data = item;
            PART_Item1.UpdateItem(item.goodsVo.Cfg);
        }
        else if (Item2Data == null)
        {
            Item2Data = item;
            PART_Item2.UpdateItem(item.goodsVo.Cfg);
        }
        // The refresh runs after the slot assignment, so the shown count already subtracts this
        // selection.
        item.RefreshNum();
        if (Item1Data != null && Item2Data != null)
        {
            ColorUtil.Colour(BtnUse.gameObject);
        }
    }


    /// <summary>
    /// Compares by reference to the source cell instance and returns 0, 1 or 2.
    /// </summary>
    internal int GetSelectNum(UIBagItem item)
    {
        var num = 0;
        if (item == Item1Data) num++;
        if (item == Item2Data) num++;
        return num;
    }

    /// <summary>
    /// Expects both slots to be filled, because each previous slot item is dereferenced for
    /// RefreshNum.
    /// </summary>
    internal void OnCompoundFinished()
    {
        var item = Item1Data ;
        Item1Data = null;
        PART_Item1.UpdateItem();
        item.RefreshNum();

        item = Item2Data;
        Item2Data = null;
        PART_Item2.UpdateItem();
        item.RefreshNum();

        ColorUtil.Gray(BtnUse.gameObject, true);
    }
}
