/*
 * Shows one compoundable crystal item: its name, description, a fixed row of requirement slots,
 * and a use button that asks the server to compound one unit when the bag holds every required
 * item. UpdateView(item) fills the view and caches the item, so the click handler and Refresh can
 * recheck the requirements against current bag counts. UpdateView() with no item clears the view
 * and grays the button.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemCrystalView : UIBagBaseView
{
    private ItemCfg CurrentData;

	private UILabel ItemName;
	private UILabel ItemDesc;
    private GameObject BtnUse;
    private List<UIBagCrystalNeedItem> needItems = new List<UIBagCrystalNeedItem>();
    public ItemCrystalView(UIBagPanel parent, GameObject go) : base(parent, go)
    {}

	protected override void OnBindPanelElements()
    {
        ItemName = GameObjectUtil.FindChildComponent<UILabel>(go, "ItemName");
        ItemDesc = GameObjectUtil.FindChildComponent<UILabel>(go, "Panel/PropsDescription");
        // One requirement slot is bound for each child of EquipmentNeed, found by the name Eneed
        // plus its index, so the children must be named Eneed0, Eneed1 and so on.
        Transform needParent = GameObjectUtil.FindChildTF(go, "EquipmentNeed");
        for (int i = 0; i < needParent.childCount; i++)
        {
            needItems.Add(new UIBagCrystalNeedItem(GameObjectUtil.FindChildGO(needParent, "Eneed" + i)));
        }
        BtnUse = GameObjectUtil.FindChild(go, "BtnUse");

        // The requirement check runs again at click time, so pressing a grayed button still shows
        // the not-enough dialog instead of sending a request.
        MyEventListener.Get(BtnUse).onClick = (g) =>
        {
            if (IsEnough())
            {
                UIBagRequest.CompoundCrystal(CurrentData.id, 1);
            }
            else
            {
                UIDialog.Show("ui_crystal_itemNotEnough");
            }
        };
	}

    public void UpdateView(ItemCfg item)
    {
        if (item == null)
        {
            UpdateView();
            return;
        }
        CurrentData = item;
        ItemName.text = item.name;
        ItemDesc.text = item.description;
        // Slots past the item's requirement count are cleared; with three slots and two
        // requirements, slot 2 is emptied.
        for (int i = 0; i < needItems.Count; i++)
        {
            if (i >= item.NeedItem.Count)
            {
                needItems[i].UpdateItem();
            }
            else
            {
                needItems[i].UpdateItem(item.NeedItem[i]);
            }
        }
        // The button color only reflects counts at render time; call Refresh after the bag changes
        // to update it.
        if (IsEnough())
        {
            ColorUtil.Colour(BtnUse);
        }
        else
        {
            ColorUtil.Gray(BtnUse);
        }
    }

    /// <summary>
    /// True only when, for every requirement, the total count summed over all bag stacks is at
    /// least the needed amount; no current item gives false, and an empty requirement list gives
    /// true.
    /// </summary>
    bool IsEnough()
    {
        if (CurrentData == null)
        {
            return false;
        }
        foreach (ItemData data in CurrentData.NeedItem)
        {
            if (UIBagDataMgr.instance.GetItemNum(data.item) < data.num)
            {
                return false;
            }
        }
        return true;
    }
    public override void UpdateView()
    {
        CurrentData = null;
        ItemName.text = string.Empty;
        ItemDesc.text = string.Empty;
        for (int i = 0; i < needItems.Count; i++)
        {
            needItems[i].UpdateItem();
        }
        ColorUtil.Gray(BtnUse);
    }

    /// <summary>
    /// Re-renders with the cached item, or clears the view when none is set.
    /// </summary>
    internal void Refresh()
    {
        UpdateView(CurrentData);
    }
}
