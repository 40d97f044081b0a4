/*
 * Shows a card's crystal slots. UICardCrystalView makes one UICardCrystalItem per child of 4Grid.
 * Its UpdateView passes each slot the card, the slot index and the crystal item ID at that
 * position, or 0 where the card has none. Each item fills its labels from the item and crystal
 * configs. Clicking an item opens the change panel in crystal mode, and its Delete button requests
 * removal of that slot's crystal.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UICardCrystalItem : UICardEquipItem
{    
    private AttrPlusCfg crystalCfg;

    protected GameObject Delete;


    public UICardCrystalItem(GameObject go) : base(go)
    {
        Delete       = GameObjectUtil.FindChildGO(go.transform, "Delete");

        // Both handlers read card and index at click time, so UpdateItem must have run before
        // either button is used.
        MyEventListener.Get(go).onClick = delegate (GameObject g)
        {
            int itemID = card.crystal == null || card.crystal.Count <= index ? 0 : card.crystal[index];
            // The arguments follow UICardChangeEquipPanel.InitData: card onlyId, slot index,
            // current item ID, and 1 for the crystal view.
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Card_ChangeEquip, card.onlyId, index, itemID, 1);
        };
        MyEventListener.Get(Delete).onClick = delegate (GameObject g)
        {
            UICardRequest.DownCrystalData(card.onlyId, index);
        };
    }

    public void UpdateItem(CardVo card, int index, int itemID)
    {
        this.card = card;
        this.index = index;
        item = ItemCfgHelper.instance.GetCfg(itemID);

        // Only Crystal items count. Any other item, or a Crystal whose AttrPlus config is missing,
        // makes the slot show as empty.
        if (item != null && item.type == EItemType.Crystal)
        {
            int equID = item.useArg;
            crystalCfg = AttrPlusCfgHelper.instance.GetCfg(equID);
            EquipIcon.mainTexture = AssetMgr.LoadIcon(item.icon);
        }
        else
        {
            crystalCfg = null;
            EquipIcon.mainTexture = null;
        }

        bool isNo = crystalCfg == null;

        // Both attribute rows are hidden for an empty slot. For a filled slot they are shown again
        // below only for attributes that exist, so at most the first two appear.
        Atype1_GO.SetActive(!isNo);
        Atype2_GO.SetActive(!isNo);
        NoEqu.SetActive(isNo);

        if(!isNo)
        {
            Ename.text = item.name;
            quality.spriteName = UIBagUtil.GetQuality(item.quality);
            Atype1_GO.SetActive(crystalCfg.AllAttribute.Count > 0);
            Atype2_GO.SetActive(crystalCfg.AllAttribute.Count > 1);
            if (crystalCfg.AllAttribute.Count > 0)
            {
                Atype1.text = UICardUtil.GetAttributeName(crystalCfg.AllAttribute[0].attribute);
                AValue1.text = string.Format("+{0}%", crystalCfg.AllAttribute[0].value*100d);
            }
            if (crystalCfg.AllAttribute.Count > 1)
            {               
                Atype2.text = UICardUtil.GetAttributeName(crystalCfg.AllAttribute[1].attribute);
                AValue2.text = string.Format("+{0}%", crystalCfg.AllAttribute[1].value * 100d);
            }
        }
        else
        {
            Ename.text = UICardUtil.NoneEquip();
            quality.spriteName = UIBagUtil.GetQuality(EItemQuality.Write);
        }       

        if (Delete != null)
        {
            Delete.SetActive(!isNo);
        }             
    }

  
}




public  class UICardCrystalView: UICardBaseView
{
    private List<UICardCrystalItem> CrystalItems = new List<UICardCrystalItem>();

    public UICardCrystalView(GameObject go) : base(go)
    {
        Transform equipView = GameObjectUtil.FindChildTF(go, "4Grid");
        for (int i = 0; i < equipView.childCount; i++)
        {
            // Children are looked up by the names PART_Equipment0, PART_Equipment1 and so on, one
            // per child of 4Grid, so the names must run from 0 without gaps.
            CrystalItems.Add(new UICardCrystalItem(GameObjectUtil.FindChildGO(equipView, "PART_Equipment" + i)));
        }
    }

    public override void UpdateView()
    {
        for (int i = 0; i < CrystalItems.Count; i++)
        {
            // Slots beyond the card's crystal list, or a null crystal list, show as empty,
            // as in the click handler.
            if (card.crystal == null || card.crystal.Count <= i)
            {
                CrystalItems[i].UpdateItem(card, i, 0);
            }
            else
            {
                CrystalItems[i].UpdateItem(card, i, card.crystal[i]);
            }

        }
    }
}
